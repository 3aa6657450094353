/*
 * Runs a click-driven minigame in which each mouse click plays a hand animation on the next of
 * four screws. After a delay, that screw is either hidden, taking the plaque off, or shown again,
 * putting it back. Start reads the screwdriver and plaque state from the MinigameManager object.
 * Update advances the shared onScrew counter and blocks further clicks through canClick until a
 * coroutine resets it. After the fourth screw, a coroutine writes the new plaque state to the
 * manager and ends the minigame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CatRemovePlaque : MonoBehaviour
{
    public GameObject[] screws;
    /// <summary>
    /// Counts accepted clicks from 1. Values 1 to 4 pick both the animator bool and screws[onScrew
    /// - 1].
    /// </summary>
    private int onScrew = 0;
    public Animator anim_hand;
    private bool hasScrewdriver;
    public GameObject screwDriver;
    public GameObject plaque;
    private bool hasRemovedPlaque;

    private void Start()
    {
        // Both flags are copied once here, so later changes on the manager do not affect this
        // component.
        hasScrewdriver = GameObject.Find("MinigameManager").GetComponent<MinigameManager>().hasScrewdriver;
        hasRemovedPlaque = GameObject.Find("MinigameManager").GetComponent<MinigameManager>().hasRemovedPlaque;

        if (!hasScrewdriver)
        {
            screwDriver.SetActive(false);
        }

        // If the plaque is already off, the scene starts with the plaque and screws hidden, and
        // the clicks put them back.
        if (hasRemovedPlaque)
        {
            plaque.SetActive(false);
            foreach (GameObject g in screws)
            {
                g.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Cleared on each accepted click and only set again at the end of the 1.5 second coroutine, so
    /// each click's animation finishes first.
    /// </summary>
    bool canClick =true;
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && canClick)
        {
            if (hasScrewdriver)
            {
                canClick = false;
                onScrew++;
                // For example, the third click makes onScrew 3 and sets isScrew3.
                if (onScrew == 1)
                {
                    // When reattaching, the plaque reappears on the first click, before any screw
                    // is shown.
                    if (hasRemovedPlaque)
                    {
                        plaque.SetActive(true);
                    }
                    anim_hand.SetBool("isScrew1", true);
                }
                else if (onScrew == 2)
                {
                    anim_hand.SetBool("isScrew2", true);

                }
                else if (onScrew == 3)
                {
                    anim_hand.SetBool("isScrew3", true);
                }
                else if (onScrew == 4)
                {
                    anim_hand.SetBool("isScrew4", true);
                }


            }
            else
            {


                // Without a screwdriver, only the first animation plays, and the coroutine then
                // calls EndMinigame(false).
                canClick = false;
                onScrew++;
                anim_hand.SetBool("isScrew1", true);

            }

            if (!hasRemovedPlaque)
            {
                StartCoroutine(waitAMinute());

            }
            else
            {
                StartCoroutine(waitAMinutePlaqueOn());
            }
        }
    }

    IEnumerator waitAMinute()
    {
        yield return new WaitForSeconds(1.5f);
        // Clears the current screw bool and alternates isRightSide: true after screws 1 and 3,
        // false after 2 and 4.
        switch (onScrew)
        {

            case 1:
                anim_hand.SetBool("isScrew1", false);
                anim_hand.SetBool("isRightSide", true);


                // Without a screwdriver, the first screw stays visible.
                if (hasScrewdriver)
                {
                    screws[onScrew - 1].SetActive(false);
                }
                break;
            case 2:
                anim_hand.SetBool("isScrew2", false);
                anim_hand.SetBool("isRightSide", false);
                screws[onScrew - 1].SetActive(false);
                break;
            case 3:
                anim_hand.SetBool("isScrew3", false);
                anim_hand.SetBool("isRightSide", true);
                screws[onScrew - 1].SetActive(false);
                break;
            case 4:
                anim_hand.SetBool("isScrew4", false);
                anim_hand.SetBool("isRightSide", false);
                screws[onScrew - 1].SetActive(false);

                // The fourth screw also hides the plaque and starts the two-second finish.
                plaque.SetActive(false);
                StartCoroutine(YouDidIt());
                break;

        }

        if (!hasScrewdriver)
        {
            Debug.Log("woooowwww");
            GameObject.Find("MinigameManager").GetComponent<MinigameManager>().EndMinigame(false); 

        }

        canClick = true;


    }

    IEnumerator waitAMinutePlaqueOn()
    {
        yield return new WaitForSeconds(1.5f);
        // Same steps as waitAMinute, but each screw is made visible instead of hidden.
        switch (onScrew)
        {

            case 1:
                anim_hand.SetBool("isScrew1", false);
                anim_hand.SetBool("isRightSide", true);

                if (hasScrewdriver)
                {
                    screws[onScrew - 1].SetActive(true);
                }

                break;
            case 2:
                anim_hand.SetBool("isScrew2", false);
                anim_hand.SetBool("isRightSide", false);
                screws[onScrew - 1].SetActive(true);
                break;
            case 3:
                anim_hand.SetBool("isScrew3", false);
                anim_hand.SetBool("isRightSide", true);
                screws[onScrew - 1].SetActive(true);
                break;
            case 4:
                anim_hand.SetBool("isScrew4", false);
                anim_hand.SetBool("isRightSide", false);
                screws[onScrew - 1].SetActive(true);
                // The plaque stays visible here because it was shown on the first click.
                StartCoroutine(YouDidItAgain());
                break;

        }

        if (!hasScrewdriver)
        {
            Debug.Log("woooowwww");
            GameObject.Find("MinigameManager").GetComponent<MinigameManager>().EndMinigame(false);

        }


        canClick = true;
    }

    private IEnumerator YouDidIt()
    {
        Debug.Log("hoorayyyy");
        yield return new WaitForSeconds(2);
        // Records the removed plaque on the manager before ending the minigame and reporting
        // trigger 0.
        FindObjectOfType<MinigameManager>().hasRemovedPlaque = true;
        FindObjectOfType<MinigameManager>().EndMinigame(false);
        FindObjectOfType<MinigameManager>().MinigameTriggerFinished(0);

    }

    private IEnumerator YouDidItAgain()
    {
        Debug.Log("hoorayyyy");
        yield return new WaitForSeconds(2);
        // Clears the flag and calls placeNewPlaque before ending the minigame and reporting
        // trigger 1.
        FindObjectOfType<MinigameManager>().hasRemovedPlaque = false;
        FindObjectOfType<MinigameManager>().placeNewPlaque();
        FindObjectOfType<MinigameManager>().EndMinigame(false);
        FindObjectOfType<MinigameManager>().MinigameTriggerFinished(1);
    }

}
