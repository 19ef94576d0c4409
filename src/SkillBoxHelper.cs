/*
 * An attack box that takes its skill type from the owning character at Start and again before
 * CastStrongSkillAtk casts attack 1, so any type change in between is picked up.
 */
using UnityEngine;

public class SkillBoxHelper : SkillObjectOnePiece {

	public PlayerController characterController;
	// Use this for initialization
	void Start () {
		skillType = characterController.currentTypeObject;
	}

	public void CastStrongSkillAtk()
	{
		skillType = characterController.currentTypeObject;
		CastAttack (1);
	}

	private void OnTriggerStay2D(Collider2D other)
	{
	}
}
