/*
 * Swaps the player's body model by destroying every child under body, then instantiating the given
 * prefab there.
 */
using UnityEngine;

public class PlayerVisual : MonoBehaviour
{
    [SerializeField] private Transform body;
    void Awake()
    {
    }

    public void SetPlayerOutLook(GameObject newPlayerBody)
    {
        for (int i = body.childCount-1; i >= 0; i--)
        {
            Destroy(body.GetChild(i).gameObject);
        }
        Instantiate(newPlayerBody, body);
    }
}
