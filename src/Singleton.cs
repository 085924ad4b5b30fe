/*
 * Lazily creates one shared Singleton on the first GetInstance call and returns it afterwards.
 */
using UnityEngine;

public class Singleton
{
    private static Singleton instance;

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
