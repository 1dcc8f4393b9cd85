/*
 * Start collapses the object to zero scale at its local origin; LobbyUIDoTween then tweens it back
 * to its authored position and full scale over half a second.
 */
using DG.Tweening;
using UnityEngine;

public class DoTween_LobbyUI : MonoBehaviour
{
    Vector3 originalPos;
    void Start()
    {
        originalPos = transform.localPosition;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
    }
    public void LobbyUIDoTween()
    {
        transform.DOLocalMove(originalPos, 0.5f);
        transform.DOScale(1, 0.5f);
        
    }
}
