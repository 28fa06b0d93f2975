/*
 * Character subclass with an ActionState field; its Update override does nothing.
 */
using UnityEngine;

public class CharacterRobot : CharacterBase {
	public int ActionState;
	public override void Awake()
    {
        base.Awake();
    }
    void Start()
    {
    }
    public override void Update()
    {
    }

}
