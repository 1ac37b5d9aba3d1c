using UnityEngine;
using UnityEngine.Audio; // allows the link between Unity and script's language 

// class SetAudioLevels that change the values mainMixer , any changing for the sound will be stored in mainMixer
public class SetAudioLevels : MonoBehaviour 
{
    
    /// <summary>
    /// The mixer must expose parameters named musicVol and sfxVol; slider values are passed to them
    /// unchanged.
    /// </summary>
    public AudioMixer mainMixer;

    
    //For music 
    public void SetMusicLevel(float musicLvl)
    {
        //Adjusting the volume of a particular exposed parameter at runtime
        mainMixer.SetFloat("musicVol", musicLvl);
    }

    
    /*For SFX*/
    public void SetSfxLevel(float sfxLevel)
    {
        
        mainMixer.SetFloat("sfxVol", sfxLevel);
    }  
}
