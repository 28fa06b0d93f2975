/*
 * Player character that finds an Animator among its children on Awake, then on request sets its
 * move state and spawns an effect at a scaled position.
 */
using UnityEngine;

public class CharacterPlayer : CharacterBase {
	public Animator anim;
	public override void Awake()
    {
        base.Awake();
        anim = gameObject.GetComponentInChildren<Animator>();
    }
    void Start()
    {
    }
    public override void Update()
    {
        base.Update();
    }

    public void PlayAnimator(int animID, int x, int y, int z)
    {
        if (anim)
        {
            anim.SetInteger("MoveState", animID);
            // Coordinates arrive in thousandths, so x = 1500 becomes 1.5 units.
            Vector3 pos = new Vector3(x / 1000f, y / 1000f, z / 1000f);
            UIMgr.GetInstance().uiEffect.CloneGongJi(pos);
        }
    }
}
