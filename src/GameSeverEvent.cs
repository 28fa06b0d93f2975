/*
 * UnityEvent subclass passing an int and a MemoryStream_LittleEndian to listeners.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameSeverEvent : UnityEvent<int, MemoryStream_LittleEndian>
{
  
}
