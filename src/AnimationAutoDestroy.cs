/*
 * Destroys its object after the current layer-0 animation length plus delay.
 */
using UnityEngine;

public class AnimationAutoDestroy : MonoBehaviour
{
    public float delay = 0.3f;

    private void Start()
    {
        Destroy(gameObject, GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length + delay);
    }
}
