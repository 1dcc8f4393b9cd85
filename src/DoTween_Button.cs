/*
 * Gives a UI button hover feedback through DOTween: entering swaps in an optional highlight sprite
 * and scales the object to 1.2 over 0.1 seconds, and exiting restores the sprite and the scale
 * captured in Start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DoTween_Button : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
     Button button;
     Image image;
    /// <summary>
    /// Captured once in Start; exit tweens back to this rather than to one, so a button authored at
    /// another scale keeps it.
    /// </summary>
    private Vector3 originalScel;
    private Sprite originalSprite;
    [SerializeField]Sprite selectSprite;
     
    
   


    void Start()
    {
        button = GetComponent<Button>();
        image = GetComponent<Image>();
        originalScel = transform.localScale;
        originalSprite = image.sprite;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Non-interactable buttons ignore hover; leaving one still restores its sprite.
        if (!button.interactable)
            return;

        if(selectSprite)
            image.sprite = selectSprite;
         // The 1.2 is an absolute uniform scale, not a multiple of originalScel.
         transform.DOScale(1.2f, 0.1f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        image.sprite = originalSprite;
        if (!button.interactable)
            return;

        transform.DOScale(originalScel, 0.1f);
    }
}
