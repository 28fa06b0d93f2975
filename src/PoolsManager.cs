/*
 * Spawns pooled objects on mouse clicks through the ObjectPools singleton and hands each one to a
 * delayed coroutine. A middle click spawns player through SwpanObject at x = num1 (1, 2, 3…) and
 * passes it to IEDestory with 5 seconds. A left click spawns players[0] at the origin, and a right
 * click spawns players[1] at y = num2. Both go through SwpanObject2 and IEDestory2, with 5 and 2
 * seconds respectively.
 */
using UnityEngine;
using com.dorsavik.protobuf;

public class PoolsManager : MonoBehaviour
{
    public GameObject player;//用作层级传入的预设

    public GameObject[] players;//用作UI层级传入的预设
    //计数做测试
    private int num1 = 0;
    private int num2 = 0;

    void Update()
    {
        if (Input.GetMouseButtonDown(2))
        {
            num1++;

            GameObject p = ObjectPools.GetInstance().SwpanObject(player, new Vector3(num1, 0, 0), Quaternion.identity);
            StartCoroutine(ObjectPools.GetInstance().IEDestory(p, 5f));
        }
        if (Input.GetMouseButtonDown(0))
        {

            GameObject p1 = ObjectPools.GetInstance().SwpanObject2(players[0], Vector3.zero, Quaternion.identity);
            StartCoroutine(ObjectPools.GetInstance().IEDestory2(p1, 5f));
        }
        if (Input.GetMouseButtonDown(1))
        {
            num2++;
            GameObject p2 = ObjectPools.GetInstance().SwpanObject2(players[1], new Vector3(0, num2, 0), Quaternion.identity);
            StartCoroutine(ObjectPools.GetInstance().IEDestory2(p2, 2f));
        }

    }

}
