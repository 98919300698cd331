using UnityEngine;

public class GamePlay : MonoBehaviour
{
	// The level's goals, set in the scene.
	public int jetCondition, apachiCondition;
}
