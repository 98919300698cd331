/*
 * Empty component; only its inherited enabled flag is ever read.
 */
using UnityEngine;

public class tankAttackcode : MonoBehaviour
{
}
