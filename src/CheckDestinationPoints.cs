/*
 * Component whose only state is a public gameEnd flag.
 */
using UnityEngine;

public class CheckDestinationPoints : MonoBehaviour
{
	public bool gameEnd;
}
