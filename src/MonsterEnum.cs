/// <summary>
/// One entry of a map's spawn list: the kind of monster, which names its prefab, and its bonus
/// status.
/// </summary>
public class MonsterEnum {
   public enum MonsterKind {
      NONE, Slime
   }

   public MonsterKind kind;
   public float status;
}
