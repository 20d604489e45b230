/*
 * Component holding an integer count that callers raise or lower by one.
 */
using UnityEngine;

public class PublicCounter : MonoBehaviour
{

    public int Counter { get; private set; }

    public void Increment()
    {
        Counter++;
    }

    public void Decrement()
    {
        Counter--;
    }
}
