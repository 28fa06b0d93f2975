/*
 * Talking-room connection; all behaviour comes from MMOGameSocketThread with this type as its
 * singleton.
 */
using KBEngine;
using UnityEngine;

public class MMOGameSocketThread_TalkingRoom : MMOGameSocketThread<MMOGameSocketThread_TalkingRoom>
{

}
