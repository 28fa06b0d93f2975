/*
 * Non-generic UnityEvent subclass whose listeners receive one object argument.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameEvent : UnityEvent<object>
{
   
}
