using UnityEngine;

public class Singleton
{
    /// <summary>
    /// The instance field is per object, so each Singleton holds its own cached copy.
    /// </summary>
    private Singleton instance;

    public Singleton() { }

    public Singleton GetInstance()
    {
        if (instance == null)
        {
            instance = new Singleton();
        }
        return instance;
    }
}
