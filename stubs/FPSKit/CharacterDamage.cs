// Stand-in for the shooter kit's CharacterDamage on an enemy: it dies once, its body is pushed
// away from the player by the force, and the kill is counted.
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
    bool dead;

    public void RagDollDie(Rigidbody body, float force)
    {
        if (dead)
            return;
        dead = true;
        body.isKinematic = false;
        body.AddForce((body.transform.position - GameManager.Instance.player.transform.position).normalized * force);
        GameManager.Instance.OnEnemyKilled();
    }
}
