/*
 * Collects small handlers for scene objects. The public methods forward presses to other
 * components, such as Load_Song_Script.Yes for the rewarded-video popup and
 * Piano_child.Unlocksong, or hide a passed object. The private parameterless methods start or stop
 * the Smoke and Effect particle systems, call Exit on the game singletons, or disable this object.
 */
using UnityEngine;
using UnityEngine.UI;
public class Obj_script : MonoBehaviour
{
    public ParticleSystem Effect;
    [SerializeField] private Animator Sleep_Light;
    [SerializeField] private ParticleSystem Smoke;
    public void Stop_Effect()
    {
        // Time_stop runs 5 s later and stops the ParticleSystem on this same GameObject, not the
        // Effect field.
        Invoke("Time_stop", 5f);
    }
    void Time_stop()
    {
        GetComponent<ParticleSystem>().Stop();
    }
    public void Ok()
    {
        Load_Song_Script.instance.Yes();
    }
    public void Exit(GameObject target)
    {
        target.SetActive(false);
    }
    public void Run_anim()
    {
        Sleep_Light.Play("TranScene", 0, 0);
    }
    void Start_Smoke()
    {
        // The check avoids restarting a system that is already playing.
        if (!Smoke.isPlaying)
        {
            Smoke.Play();
        }
    }
    void Stop_Smoke()
    {
        // A paused system is not stopped, so this branch also stops paused smoke.
        if (!Smoke.isStopped)
        {
            Smoke.Stop();
        }
    }
    void Home()
    {
        Player_game1.Instance.Exit();
    }
    void Home_1()
    {
        Play_Game2.Instance.Exit();
    }
    void Finish()
    {
        Effect.Play();
    }
    void UnActive()
    {
        gameObject.SetActive(false);
    }
    public void OpenSong()
    {
        Piano_child.Instance.Unlocksong();
    }
}
