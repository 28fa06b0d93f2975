/// <summary>
/// Base event type that carries only a readable and writable name.
/// </summary>
public class EventBase
{
    protected string name;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public EventBase() { }
    public EventBase(string name)
    {
        this.name = name;
    }
}
