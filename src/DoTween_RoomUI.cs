/*
 * Slides the object from the serialized startPos to wherever it currently sits, with an
 * overshooting OutBack ease over half a second; Start runs this once.
 */
using DG.Tweening;
using UnityEngine;

public class DoTween_RoomUI : MonoBehaviour
{
    [SerializeField]Vector3 startPos;
    void Start()
    {
       StartDoTween();
    }

    public void StartDoTween()
    {
        var endPos = transform.localPosition;
        transform.localPosition = startPos;
        transform.DOLocalMove(endPos, 0.5f).SetEase(Ease.OutBack);
    }
}
