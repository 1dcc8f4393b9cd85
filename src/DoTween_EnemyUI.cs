/*
 * Pops the object in on every enable, scaling from zero to one with an elastic overshoot.
 */
using DG.Tweening;
using UnityEngine;

public class DoTween_EnemyUI : MonoBehaviour
{
    void Start()
    {
    }

    void OnEnable()
    {
        transform.localScale = Vector3.zero;

        transform.DOScale(1, 0.3f).SetEase(Ease.OutElastic);
    }
}
