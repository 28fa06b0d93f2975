/*
 * Login connection; all behaviour comes from MMOGameSocketThread with this type as its singleton.
 */
using KBEngine;
using MMOGameNetwork;
using UnityEngine;

public class MMOGameSocketThread_Login : MMOGameSocketThread<MMOGameSocketThread_Login>
{
}
