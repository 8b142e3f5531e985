/*
 * Counts monsters that reach a trigger zone. The first entry of a monster's monsterAC child marks
 * its parent Bubble as ranged, and 0.5 s later one is added to the Controller's BubbleManager
 * target count.
 */
using UnityEngine;
using DG.Tweening;


public class monsterCollider : MonoBehaviour {

    BubbleManager bullemanage;
    GameObject controller;

    void Start()
    {
        controller = GameObject.Find("Controller");
        bullemanage = controller.GetComponent<BubbleManager>();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.name.Contains("monsterAC"))
        {
            if (!col.transform.parent.GetComponent<Bubble>().isRanged)
            {
                col.transform.parent.GetComponent<Bubble>().isRanged = true;
                Invoke("setNumber", 0.5f);

            }

            // In game types 5, 51 and 52 the monster is killed on every entry, whether or not it
            // was counted.
            if (CommonDataBubble.current_game_type == 5 || CommonDataBubble.current_game_type == 51 || CommonDataBubble.current_game_type == 52)
            {
                col.gameObject.GetComponent<MonsterAnimMashineController>().monsterDead();
            }
        }
    }

    void setNumber()
    {
        bullemanage.setTargetCurNum(1);
    }

}
