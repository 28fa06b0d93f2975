/*
 * A thrown bomb. ThrowBomb stores the thrower and pushes the rigidbody forward and slightly
 * upward. The first collision with anything whose root is not named "Player" makes it explode
 * once. On the thrower's client, the explosion collects hide-team members within 6 units with no
 * layer-14 collider in the way and sends their ids through BombAction. The bomb and its effect are
 * destroyed one second later.
 */
using UnityEngine;
using com.dorsavik.protobuf;

public class BuffBomb : MonoBehaviour {

    private string Attacker;
    public GameObject bombEffect;
	public Rigidbody myRigidbody;
	public bool isExplosion = false;

    public void ThrowBomb(string attacker, Vector3 forward)
    {
        Attacker = attacker;
		// The 0.4 upward tilt is added before scaling by 150, so a forward of (0,0,1) gives a
		// force of (0,60,150).
		Vector3 newForward = forward + Vector3.up * 0.4f;
        myRigidbody.AddForce(newForward * 150);
    }
	private void OnCollisionEnter(Collision collision)
	{
        if (!isExplosion  && !collision.transform.root.name.Equals("Player"))
		{
			isExplosion = true;
			BombExplosion();
            User.Local.PlayBoom();
		}
	}
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(this.transform.position, 6.0f);
	}
    private void BombExplosion()
    {
        Debug.Log("爆炸  ~~~~");
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;

        if (bombEffect)
        {
            // The effect is unparented so it stays in place and keeps its own lifetime after the
            // bomb mesh is hidden.
            bombEffect.transform.parent = null;
            bombEffect.transform.up = Vector3.up;
            bombEffect.SetActive(true);
        }
		// Only the thrower's client gathers and reports targets; other clients only hide the mesh
		// and show the effect.
		if (User.Local.PrimaryKey.Equals(Attacker))
		{
			string targetIDs = string.Empty;

			// Only layer 14 blocks the line: if Linecast hits a layer-14 collider, that teammate
			// is left out. The 6.0 radius matches the gizmo sphere.
			int layerMask = 1 << 14;

			RaycastHit hit;
			for (int i = 0; i < GameCtrlManager.Instance.HideTeamMates.Count; i++)
			{
				if (Vector3.Distance(GameCtrlManager.Instance.HideTeamMates[i].transform.position, this.transform.position) < 6.0f && !Physics.Linecast(this.transform.position, GameCtrlManager.Instance.HideTeamMates[i].transform.position, out hit, layerMask))
				{
					if (string.IsNullOrEmpty(targetIDs))
					{
						targetIDs = GameCtrlManager.Instance.HideTeamMates[i].GetComponent<CharacterBase>().AIData.id;
					}
					else
					{
						// Ids are joined with commas, so three hits give "a,b,c".
						targetIDs = targetIDs + "," + GameCtrlManager.Instance.HideTeamMates[i].GetComponent<CharacterBase>().AIData.id;
					}
				}
			}
			// BombAction is sent even when no teammate was in range and targetIDs is empty.
			User.Local.BombAction(targetIDs, User.Local.PrimaryKey, null);
		}
        Destroy(bombEffect, 1.0f); 
        Destroy(this.gameObject, 1.0f); 
    }
}
