/*
 * An abstract MonoBehaviour base that requires subclasses to implement a parameterless Elect
 * method.
 */
namespace net.evtanex.Singleton
{
    using UnityEngine;

    public abstract class SingletonBase : MonoBehaviour
    {
        public abstract void Elect();
    }
}
