/*
 * Reveals the level target once Constants.killsInLevl reaches LevelObjective.TotalKills. It also
 * shows the target text for five seconds. oneTimeCheck limits the reveal to the first frame the
 * condition holds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class enableTargetText : MonoBehaviour
{
    public Image targetText;
    public GameObject target;
    bool oneTimeCheck;
    void Start()
    {
        oneTimeCheck = true;
        targetText.gameObject.SetActive(false);
        target.gameObject.SetActive(false);
    }
    IEnumerator showText()
    {
        targetText.gameObject.SetActive(true);
        // The text hides itself after five seconds while the target stays active.
        yield return new WaitForSeconds(5.0f);
        targetText.gameObject.SetActive(false);
    }
    public void setTargetActive()
    {
        target.gameObject.SetActive(true);
        StartCoroutine(showText());
    }
    public void setTargetDeActive()
    {
        target.gameObject.SetActive(false);
    }
    void Update()
    {
        if (Constants.killsInLevl >= GetComponent<LevelObjective>().TotalKills
            && oneTimeCheck)
        {
            setTargetActive();
            oneTimeCheck = false;
        }
    }
}
