/*
 * Turns a target into a destroyed one when a Rocket-tagged collider enters its trigger. It counts
 * the hit once in PlayerPrefs, pays 300 for a DesTank, and disables the collider and attack
 * script. It then chains timed effects: explosion and smoke on, the building material swapped
 * after five seconds, and the explosion off three seconds later. Separately, every two seconds
 * after a ten-second delay, it ends the game once the stored jet and apachi counts equal the
 * GamePlay targets.
 */
using UnityEngine;

public class CollisionDetectionFireActivation : MonoBehaviour
{
    public GameObject explosions,smoke,building;
    public Material fired;
    public CheckDestinationPoints CheckE;
    public int tankcount;
    public GamePlay agent;

    /// <summary>
    /// Keeps the stored tank count from rising more than once per object.
    /// </summary>
    private bool onceOnly;
    /// <summary>
    /// Static, so every instance shares it, and each Start resets it to false.
    /// </summary>
    public static bool tankhitted;

    void Start()
    {
        onceOnly = true;
        tankhitted = false;
        CheckE = FindObjectOfType(typeof (CheckDestinationPoints)) as CheckDestinationPoints; 
        agent = FindObjectOfType(typeof (GamePlay)) as GamePlay;
        InvokeRepeating("GameCompleteCondition",10f,2.0f);
    }

    void GameCompleteCondition()
    {
        Debug.Log(PlayerPrefs.GetInt("apachi"));

        if (PlayerPrefs.GetInt("jetC") == agent.jetCondition && PlayerPrefs.GetInt("apachi") == agent.apachiCondition)
        {
            CheckE.gameEnd = true;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.transform.tag =="Rocket") {
            if (onceOnly)
            {
                tankcount = PlayerPrefs.GetInt("tankc");
                tankcount ++;
                PlayerPrefs.SetInt("tankc",tankcount);
                Debug.Log (PlayerPrefs.GetInt ("tankc"));

                tankhitted = true;
                onceOnly = false;
            }
            if (gameObject.transform.tag =="DesTank") {
                StatisticsAll.moneyAll += 300;
            }
            gameObject.collider.enabled = false;
            gameObject.tag = "tower1";
            gameObject.GetComponent<tankAttackcode> ().enabled = false;
            explosions.SetActive(true);
            smoke.SetActive(true);
            Invoke("ExplosionEnd",5);
        }
    }

    void ExplosionEnd()
    {
        building.renderer.material = fired;
        Invoke("End",3);
    }

    void End() 
    {
        explosions.SetActive(false);
    }
}
