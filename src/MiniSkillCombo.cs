/*
 * Plays a looping animation state and switches to an end state skillTime seconds later.
 */
using UnityEngine;
using System.Collections;
using System;

public class MiniSkillCombo : MonoBehaviour
{
    public String loopState;
    public String endState;
    public float skillTime;
    public Animator animator;
    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    public void ChangeToLoop()
    {
        animator.Play(loopState);
        StartCoroutine(FinishThread());
    }

    private IEnumerator FinishThread()
    {
        // WaitForSeconds uses scaled time, so under SlowTimeScale's 0.2 a skillTime of 1 s lasts 5
        // real seconds.
        yield return new WaitForSeconds(skillTime);
        animator.Play(endState);
    }
}
