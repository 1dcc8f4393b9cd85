/*
 * Slides a panel between a hidden state, at startTransform's local position with zero scale, and
 * its authored position at full scale.
 */
using DG.Tweening;
using UnityEngine;

public class DoTween_Panel : MonoBehaviour
{
    [SerializeField] Transform startTransform;
    Vector3 endPos;

    void Start()
    {
        gameObject.SetActive(true);
        // Read after activation and before the move below, so endPos holds the position authored
        // in the scene.
        endPos = transform.localPosition;
        transform.localPosition = startTransform.localPosition;
        transform.localScale = Vector3.zero;
    }

    public void PanelDoTweenOut()
    {
        transform.DOLocalMove(endPos, 0.3f);
        transform.DOScale(1f, 0.3f);
    }
    
    public void PanelUIDoTweenBack()
    {
        // startTransform is read on each call, so moving that anchor changes where the panel
        // retreats to.
        transform.DOLocalMove(startTransform.localPosition, 0.2f);
        transform.DOScale(0f, 0.2f);
    }
}
