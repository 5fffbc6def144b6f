// Stand-in for Unity's Component (not Unity).
namespace UnityEngine;

public class Component : Object {
   internal bool started;

   public GameObject gameObject { get; internal set; }
   public Transform transform => gameObject.transform;
   public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

   public T GetComponent<T>() => gameObject.GetComponent<T>();

   public Component GetComponent(System.Type type) => gameObject.GetComponent(type);
}
