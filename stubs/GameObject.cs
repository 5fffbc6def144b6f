// Stand-in for Unity's GameObject (not Unity).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object {
   internal List<Component> components = new List<Component>();
   private bool active = true;

   public int layer;

   public GameObject(string name = null) {
      this.name = name;
      transform = new Transform {gameObject = this};
      components.Add(transform);
      Engine.objects.Add(this);
   }

   public Transform transform { get; }
   public bool activeSelf => active;
   internal bool activeInHierarchy => active && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

   public void SetActive(bool value) {
      active = value;
   }

   public T AddComponent<T>() where T : Component, new() {
      T component = new T {gameObject = this};
      components.Add(component);
      // Awake is sent even on an inactive object, unlike Unity, which waits for activation.
      Engine.send(component, "Awake");
      return component;
   }

   public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

   /// <summary>
   /// The first component of that type, or that implements that interface.
   /// </summary>
   public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);

   internal void destroy() {
      dead = true;
      Engine.objects.Remove(this);
      transform.parent?.children.Remove(transform);
      foreach (Transform child in transform.children.ToList()) child.gameObject.destroy();
   }
}
