using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Shows the dungeon: the Player's walk, the minimap, and Canvas/Dungeon's Location, Message and
/// PageFrame.
/// </summary>
public class CIBAnimationManager : MonoBehaviour
{
	GameObject go_player ;
	GameObject go_character ;
	GameObject go_dungeon ;
	CMiniMap minimap ;
	CIBCharacter cplayer ;
	CIBBrave ibbrave ;
	CIBSoundManager bgm ;
	CIBSoundManager se ;
	CMapchipManager mcmng ;
	CGameObjectMove move ;
	CSpriteAnimation anim ;

	public Text location ;
	public Text message ;
	public CUIIBPageFrame pageframe ;

	public void init( GameObject player, GameObject character, GameObject dungeon, GameObject gminimap, CIBCharacter char_player, CIBBrave ibbrave, CIBSoundManager bgm, CIBSoundManager se, CMapchipManager mcmng )
	{
		go_player = player ;
		go_character = character ;
		go_dungeon = dungeon ;
		minimap = gminimap.GetComponent<CMiniMap>() ;
		cplayer = char_player ;
		this.ibbrave = ibbrave ;
		this.bgm = bgm ;
		this.se = se ;
		this.mcmng = mcmng ;
		move = player.GetComponent<CGameObjectMove>() ;
		anim = player.GetComponent<CSpriteAnimation>() ;
		anim.init( 10 ) ;
		// one walk a sheet and direction: animation id = level * 4 + dir
		for( int lv = 0 ; lv < 3 ; lv++ )
		{
			for( int dir = 0 ; dir < 4 ; dir++ )
			{
				List<Sprite> walk = new List<Sprite>() ;
				for( int i = 0 ; i < 4 ; i++ )
				{
					walk.Add( IBSPRITE.get_charimg( "player" + ( lv + 1 ).ToString(), dir, 1, true, i ) ) ;
				}
				anim.pushback_sprite( lv * 4 + dir, walk ) ;
			}
		}
		location = dungeon.transform.Find( "Location" ).GetComponent<Text>() ;
		message = dungeon.transform.Find( "Message" ).GetComponent<Text>() ;
		pageframe = dungeon.transform.Find( "PageFrame" ).GetComponent<CUIIBPageFrame>() ;
		pageframe.init( 0 ) ;
		pageframe.set_visible( false ) ;
		show( false ) ;
	}

	public void show( bool visible )
	{
		go_dungeon.SetActive( visible ) ;
		minimap.set_visible( visible ) ;
		go_player.SetActive( visible ) ;
		mcmng.gameObject.SetActive( visible ) ;
	}

	/// <summary>
	/// After a step: walks the Player to its cell, redraws the floor and the minimap, and shows
	/// where it is and the message.
	/// </summary>
	public void refresh( string message )
	{
		mcmng.set_layer( ibbrave.layer() ) ;
		move.moveto( cplayer.x, cplayer.y, 0.15f ) ;
		anim.play( ibbrave.rellv * 4 + cplayer.dir ) ;
		minimap.drawmap( ibbrave.layer(), cplayer.x, cplayer.y ) ;
		location.text = IBTEXT.floorlocation( ibbrave.dungeon, ibbrave.floor ) ;
		this.message.text = message ;
	}

	public bool is_moving()
	{
		return move.on_the_move() ;
	}

	void Update()
	{
		move.OnUpdate() ;
		anim.OnUpdate() ;
	}
}
