// Stand-in for Unity's engine (UnityEngine.dll): the object model.
namespace UnityEngine
{
    public class Object
    {
    }
}
