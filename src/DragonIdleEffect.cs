/*
 * Two dragon effect hooks. Each switches the pet's repeat state machine to PlayAction and plays a
 * sound. IdleThunder also starts a particle effect, and IdleFire launches a fireball prefab.
 */
using UnityEngine;

public class DragonIdleEffect : MonoBehaviour 
{
    public ParticleSystem ThunderEffect;
    public Transform FirePos;
    public GameObject FireBall;
    public PlayerAniController PlayerControl;
    public AudioClip ThunderClip;
    public AudioClip FireClip;

    public void IdleThunder()
    {
        PlayerControl.repeatSet.currentState = RepeatStateMachine.AnimalsStates.PlayAction;

        PlayerControl.PlayAudio(ThunderClip, false, false);
        ThunderEffect.Play();
    }

    public void IdleFire()
    {
        GameObject SpawnBall = Instantiate(FireBall, FirePos.position, FirePos.rotation);
        Rigidbody body = SpawnBall.GetComponent<Rigidbody>();
        // Horizontal aim comes from FirePos and vertical aim from this object. With FirePos facing
        // (0,0,1) and a zero y, the impulse is (0,0,-5).
        Vector3 direction = new Vector3(FirePos.forward.x, transform.forward.y, FirePos.forward.z);
        body.AddForce(-direction * 5f, ForceMode.Impulse);

        PlayerControl.repeatSet.currentState = RepeatStateMachine.AnimalsStates.PlayAction;

        PlayerControl.PlayAudio(FireClip, false, false);
    }
}
