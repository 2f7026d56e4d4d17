/*
 * Base for movement behaviours: subclasses override the Enter/Stay/Exit hooks and time or
 * exit-point queries, which otherwise do nothing or return zero, and can face the current player
 * character taken from the game manager.
 */
using UnityEngine;

public class MoveBase : MonoBehaviour {
    public enum State { Enter, Stay, Exit }

    //---------------------------------------------
    //メンバ変数
    //---------------------------------------------
    protected PlayerCharacter pc;

    //---------------------------------------------
    //メソッド群
    //---------------------------------------------
    void Start() {
        pc = GameManger.instance.currentPc;
    }

    void Update() {
    }

    public virtual void ExecuteEntry() { }
    public virtual void ExecuteStay() { }
    public virtual void ExecuteExit() { }
    public virtual float GetFastTime(){ return 0.0f; }
    public virtual float GetVeryFastTime() { return 0.0f; }
    public virtual Vector3 GetExitPoint() { return Vector3.zero; }
    public virtual void BrakeAndStop() { }
    public virtual void Stop() { }
    /// <summary>
    /// The player is fetched again when the cached reference is missing, such as a call before
    /// Start has run or after the character is destroyed.
    /// </summary>
    protected void LookPlayer() { if( !pc ) pc = GameManger.instance.currentPc; transform.LookAt( pc.transform ); }

    void OnDrawGizmos() {

    }
}
