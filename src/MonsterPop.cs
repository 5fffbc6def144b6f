/*
 * Spawns monsters from GameMap's queue at random intervals. Each counted Update adds frame time to
 * a timer. When the timer passes the drawn interval, it resets and a new interval is drawn. The
 * next entry from GameMap.popMonster is then taken from the object pool and placed at this
 * spawner.
 */
using UnityEngine;

public class MonsterPop : MonoBehaviour {

	private float curTime;
	private float nextGenTime;
	public float delay;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (GameMap.IsPause) {
			return;
		}
		// The timer only advances on frames where MathUtil.random(0, 2) is not 0.
		if (MathUtil.random(0, 2) == 0) {
			return;
		}

		// With one monster or none left, the wait is dropped, so the next counted frame spawns at
		// once.
		if (GameMap.MonsterCount <= 1) {
			this.nextGenTime = 0;
		}

		curTime += Time.deltaTime;
		if (this.nextGenTime <= curTime) {
				curTime = 0;
				if (GameMap.IsSkipMode) {
					this.nextGenTime = MathUtil.random(0.1f, 0.35f);
				}
				else {
					this.nextGenTime = MathUtil.random(0.15f, 0.6f);
				}
				generateMonster(GameMap.popMonster());
		}
	}

	void generateMonster(MonsterEnum monster) {
		if (monster == null || monster.kind == MonsterEnum.MonsterKind.NONE) {
			return;
		}
		GameObject monsterObject 
		= ObjectPool.Obtain(monster.kind.ToString());
		// Parenting to the spawner first sets x and z relative to it. Setting the parent to the
		// map afterwards keeps that world position.
		monsterObject.transform.parent = transform;
		monsterObject.transform.localPosition = new Vector3(0, monsterObject.transform.localPosition.y,
		                                                    MathUtil.random(0.0001f, 0.9999f));
		monsterObject.transform.parent = GameMap.instance.transform;

		Monster monsterScript = monsterObject.GetComponent<Monster>();
		if (monsterScript == null) {
			Debug.LogError(monster.kind.ToString() + " has not script!");
			return;
		}
		monsterScript.BonusStatus = monster.status;
	}
}
