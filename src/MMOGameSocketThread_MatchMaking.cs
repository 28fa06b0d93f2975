/*
 * Matchmaking connection; all behaviour comes from MMOGameSocketThread with this type as its
 * singleton.
 */
using KBEngine;
using UnityEngine;

using MMOGameNetwork;

public class MMOGameSocketThread_MatchMaking : MMOGameSocketThread<MMOGameSocketThread_MatchMaking>
{

}
