// Stand-ins for the game's classes that the patches name.
using UnityEngine;

public class CrawlerAI : MonoBehaviour
{
    public AudioClip shortRoar;
    public AudioClip[] longRoarSFX;
    public bool isEnemyDead;

    public void Start() { }

    public void KillEnemy() => isEnemyDead = true;
}

public class ShipAlarmCord : MonoBehaviour
{
    public AudioSource hornClose, hornFar;

    public void Start() { }

    // Held, the cord bends the horns' pitch.
    public void Update()
    {
        hornClose.pitch += 0.1f;
        hornFar.pitch -= 0.1f;
    }
}
