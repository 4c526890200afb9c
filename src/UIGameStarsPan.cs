/*
 * Animates the loss of the second and third stars. Each Lose method lifts its star to y 50 in 0.2
 * s, then, when that move completes, drops it to y -500 over 1.5 s. Meanwhile the star turns 180
 * degrees over 1.7 s and its particle effect plays. Reset puts both stars back at their start
 * positions with zero rotation.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIGameStarsPan : MonoBehaviour
{


    [SerializeField]
    Transform tr_Star2;
    [SerializeField]
    Transform tr_Star3;
    [SerializeField]
    ParticleSystem Particle_Star3;
    [SerializeField]
    ParticleSystem Particle_Star2;
    /// <summary>
    /// These local start positions are restored by Reset. The third star's loss tweens use x 80,
    /// not 82.
    /// </summary>
    Vector3 startPos_Star3 = new Vector3(82, -13, 0);
    Vector3 startPos_Star2 = new Vector3(0, 0, 0);


    public void Reset()
    {
        tr_Star2.localPosition = startPos_Star2;
        tr_Star3.localPosition = startPos_Star3;
        tr_Star2.localRotation = Quaternion.Euler(Vector3.zero);
        tr_Star3.localRotation = Quaternion.Euler(Vector3.zero);
    }
    public void LoseThreeStar()
    {
        // OnComplete chains the fall so it starts only after the 0.2 s lift finishes.
        tr_Star3.DOLocalMove(new Vector3(80, 50, 0), 0.2f).OnComplete(ThreeStarFall);
        tr_Star3.DOLocalRotate(new Vector3(0, 0, 180), 1.7f);
        Particle_Star3.Play();
    }
    void ThreeStarFall()
    {
        tr_Star3.DOLocalMove(new Vector3(80, -500, 0), 1.5f);
    }
    public void LoseTwoStar()
    {
        // Mirrors LoseThreeStar for the second star, at x 0.
        tr_Star2.DOLocalMove(new Vector3(0, 50, 0), 0.2f).OnComplete(TwoStarFall);
        tr_Star2.DOLocalRotate(new Vector3(0, 0, 180), 1.7f);
        Particle_Star2.Play();
    }
    void TwoStarFall()
    {
        tr_Star2.DOLocalMove(new Vector3(0, -500, 0), 1.5f);
    }
}
