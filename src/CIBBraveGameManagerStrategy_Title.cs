/*
 * Drives the title screen, where three dialogs share the keys: an open key config or licence
 * dialog takes every key first, MISC and OBLIQUE open them, and otherwise the scenario picker
 * answers once it is operable. OnKeyDown handles confirmation keys, while Update reads raw keys
 * and pad directions for the key config rows and turns on the event system after a frame delay. OK
 * on the picker starts a new game with the chosen scenario and moves to the town.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The title: the scenario picker, the key config screen and the licence screen.
/// </summary>
internal class CIBBraveGameManagerStrategy_Title : CIBBraveGameManagerStrategy
{
	/// <summary>
	/// Frame count when the title starts, used by the delay in Update.
	/// </summary>
	int startframe ;
	/// <summary>
	/// Pad direction from the previous Update, compared against so that a held direction is taken
	/// once.
	/// </summary>
	EKeyInput_PadDir prevpad ;

	/// <summary>
	/// The config names written back to KeyInput when the key config is confirmed.
	/// </summary>
	static string[] configkeys = { "UP", "DOWN", "LEFT", "RIGHT", "OK", "CANCEL", "NOMOVE", "MISC", "OBLIQUE" } ;

	public override void OnStrategyStart( object param1, object param2 )
	{
		sm.uititle.gameObject.SetActive( true ) ;
		sm.uitown.gameObject.SetActive( false ) ;
		sm.uititle.resume.show() ;
		startframe = IB.flamecount ;
	}

	public override void OnStrategyFinish()
	{
		sm.uititle.resume.hide() ;
		sm.uititle.gameObject.SetActive( false ) ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		CUIIBKeyConfig keyconfig = sm.uititle.keyconfig ;
		CUIIBLicensekey licensekey = sm.uititle.licensekey ;

		// Any state but Hide, including while the box animates, swallows the key; the settings are
		// saved only when it is fully Visible with OK selected.
		if( keyconfig.visible_state() != EVisibleState.Hide )
		{
			// keys pressed on a key row are taken in Update
			if( keyconfig.visible_state() == EVisibleState.Visible && keyconfig.is_ok_selected() && ( keyflag & (int)EInputKeyFlag.OK ) != 0 )
			{
				foreach( string k in configkeys )
				{
					// Each of the nine names is written from the dialog's key and pad choice, and
					// then the dialog closes.
					KeyInput.set_config( k, keyconfig.get_keycode( k ), keyconfig.get_paddir( k ) ) ;
				}
				keyconfig.set_visible( false ) ;
				sm.se.play( IBSE.OK ) ;
			}
			return ;
		}

		if( licensekey.visible_state() != EVisibleState.Hide )
		{
			// The paste test must come before the general OK/CANCEL branch, or OK on paste would
			// close the dialog.
			if( ( keyflag & (int)( EInputKeyFlag.LEFT | EInputKeyFlag.RIGHT ) ) != 0 )
			{
				licensekey.switch_selected() ;
				sm.se.play( IBSE.CURSOR ) ;
			}
			else if( ( keyflag & (int)EInputKeyFlag.OK ) != 0 && licensekey.is_paste_selected() )
			{
				// GUIUtility.systemCopyBuffer is the system clipboard text in Unity.
				licensekey.set_licensekey( GUIUtility.systemCopyBuffer ) ;
				sm.se.play( IBSE.OK ) ;
			}
			else if( ( keyflag & (int)( EInputKeyFlag.OK | EInputKeyFlag.CANCEL ) ) != 0 )
			{
				licensekey.set_visible( false ) ;
				sm.se.play( IBSE.CANCEL ) ;
			}
			return ;
		}

		if( ( keyflag & (int)EInputKeyFlag.MISC ) != 0 )
		{
			keyconfig.set_visible( true ) ;
			sm.se.play( IBSE.MENU ) ;
			return ;
		}
		if( ( keyflag & (int)EInputKeyFlag.OBLIQUE ) != 0 )
		{
			licensekey.set_visible( true ) ;
			sm.se.play( IBSE.MENU ) ;
			return ;
		}

		// the picker, once its dialog is open
		CUIIBResumeDialog resume = sm.uititle.resume ;
		// Keys pressed before the picker is operable are dropped.
		if( !resume.is_operable() )
		{
			return ;
		}
		if( ( keyflag & (int)EInputKeyFlag.LEFT ) != 0 )
		{
			resume.select_left() ;
			sm.se.play( IBSE.CURSOR ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.RIGHT ) != 0 )
		{
			resume.select_right() ;
			sm.se.play( IBSE.CURSOR ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.OK ) != 0 )
		{
			sm.se.play( IBSE.OK ) ;
			sm.ibbrave.new_game( resume.selected() ) ;
			sm.set_strategy( TOWN, null, null ) ;
		}
	}

	public override void Update()
	{
		// EventSystemは開始から30フレーム後に作動させる
		if( !sm.go_eventsystem.activeSelf && IB.flamecount - startframe >= 30 )
		{
			sm.go_eventsystem.SetActive( true ) ;
		}

		// the key config takes each key pressed for the selected row, or a new pad direction
		CUIIBKeyConfig keyconfig = sm.uititle.keyconfig ;
		EKeyInput_PadDir pad = KeyInput.get_paddir() ;
		// newpad is None unless the direction changed since the last frame; prevpad is updated
		// before the early return, so it keeps tracking while the config is hidden.
		EKeyInput_PadDir newpad = ( pad != prevpad ) ? pad : EKeyInput_PadDir.None ;
		prevpad = pad ;
		// Rows take keys only while the config is fully Visible and the OK button is not selected.
		if( keyconfig.visible_state() != EVisibleState.Visible || keyconfig.is_ok_selected() )
		{
			return ;
		}
		List<KeyCode> keys = KeyInput.get_keydown() ;
		if( keys.Count == 0 && newpad == EKeyInput_PadDir.None )
		{
			return ;
		}
		// A result of 0 from set_key counts as accepted and moves to the next row; any other
		// result plays the error sound and keeps the row.
		if( keyconfig.set_key( keys, newpad ) == 0 )
		{
			keyconfig.select_next() ;
			sm.se.play( IBSE.OK ) ;
		}
		else
		{
			sm.se.play( IBSE.ERROR ) ;
		}
	}
}
