/// <summary>
/// Each Unity frame, AttributeManager's Update forwards to the AttributeUpdater singleton, which
/// raises onUpdate for all subscribed handlers, if any.
/// </summary>
public class AttributeManager : MonoSingleton<AttributeManager>
{
    void Update()
    {
        Singleton<AttributeUpdater>.instance.Update();
    }
}

public class AttributeUpdater : Singleton<AttributeUpdater>
{
    internal delegate void OnUpdated();

    internal event OnUpdated onUpdate;

    internal void Update()
    {
        if (onUpdate != null)
            onUpdate();
    }
}
