using UnityEngine;

/// <summary>
/// User.Local is the one LocalUser, made on first use on its own object that outlives scene loads.
/// </summary>
public static class User
{
    public static LocalUser Local
    {
        get
        {
            if (LocalUser.GetInstance() == null)
            {
                GameObject go = new GameObject("LocalUser");
                Object.DontDestroyOnLoad(go);
                LocalUser.Construct(go);
            }
            return LocalUser.GetInstance();
        }
    }
}
