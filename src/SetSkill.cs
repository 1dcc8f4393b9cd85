/*
 * Disables its Animator and passes its serialized skill to the nearest SkillManager above it.
 */
using Unity.Collections;
using UnityEngine;

public class SetSkill : MonoBehaviour
{
    [SerializeField] private Skill skill;
    private void Start() {
        GetComponent<Animator>().enabled = false;
        GetComponentInParent<SkillManager>().SetSkill(skill);
    }
}
