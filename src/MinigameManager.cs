using UnityEngine;

public class MinigameManager : MonoBehaviour
{
    public bool hasScrewdriver;
    public bool hasRemovedPlaque;
    public GameObject minigame;
    /// <summary>
    /// The room's triggers that open the minigames: 0 the take-off one, 1 the put-on one.
    /// </summary>
    public GameObject[] triggers;
    public GameObject newPlaque;

    public void EndMinigame(bool result)
    {
        minigame.SetActive(false);
    }

    public void MinigameTriggerFinished(int trigger)
    {
        triggers[trigger].SetActive(false);
    }

    public void placeNewPlaque()
    {
        newPlaque.SetActive(true);
    }
}
