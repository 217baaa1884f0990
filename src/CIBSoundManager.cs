using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A list of sounds of which one plays at a time.
/// </summary>
public class CIBSoundManager
{
	List<AudioSource> sounds = new List<AudioSource>() ;

	public int pushback_sound( GameObject go )
	{
		sounds.Add( go.GetComponent<AudioSource>() ) ;
		return sounds.Count - 1 ;
	}

	public void play( int index )
	{
		for( int i = 0 ; i < sounds.Count ; i++ )
		{
			if( i != index && sounds[i].isPlaying )
			{
				sounds[i].Stop() ;
			}
		}
		sounds[index].Play() ;
	}
}
