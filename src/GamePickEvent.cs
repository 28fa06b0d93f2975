/*
 * Non-generic UnityEvent subclass whose listeners receive two string arguments.
 */
using UnityEngine;
using UnityEngine.Events;

public class GamePickEvent : UnityEvent<string,string>
{
  
}
