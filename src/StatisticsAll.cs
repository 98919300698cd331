/*
 * Keeps moneyAll in a static, so it outlives scene rebuilds.
 */
using UnityEngine;

public class StatisticsAll : MonoBehaviour
{
	public static int moneyAll;
}
