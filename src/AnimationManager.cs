/*
 * Keeps the monster's animation as a swappable per-frame handler: Awake sets it to Idle, Update
 * calls it every frame, and Idle or Ground records and plays that state.
 */
using UnityEngine;
public class AnimationManager : MonoBehaviour
{
    public delegate void AnimationHandle();
    // The current state, run every frame.
    public AnimationHandle animationState;
    public string info;
    void Awake()
    {
        animationState = Idle;
    }

    void Update()
    {
        animationState();
    }

    public void Idle()
    {
        info = "Idle";
        GetComponent<Animator>().Play(info);
    }

    public void Ground()
    {
        info = "Ground";
        GetComponent<Animator>().Play(info);
    }
}
