/// <summary>
/// An object that ObjectPool hands out: AwakePoolItem when it is made, StartPoolItem on each
/// obtain.
/// </summary>
public interface IPoolItem {
   void AwakePoolItem();
   void StartPoolItem();
}
