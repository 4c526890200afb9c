using UnityEngine;

/// <summary>
/// Starts and stops, by array index, the looping frame animations held in Anim_Speaking.
/// </summary>
public class SpeakingAnimManager : MonoBehaviour {    

    [SerializeField]
    private FrameAnim[] Anim_Speaking;    
   

    public void Speaking(int i)
    {  
        Anim_Speaking[i].ShowLoopAnim();        
    }    

    public void PauseSpeaking(int i)
    {        
        Anim_Speaking[i].HideLoopAnim();
    }

}
