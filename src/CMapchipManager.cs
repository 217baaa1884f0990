/*
 * Draws a dungeon floor as a w-by-h grid of sprite renderers and keeps, for each block id, its
 * sprite and a solid-colour minimap icon. init builds the grid, register_mapchip fills both tables
 * from the mapchip CSV, and set_layer picks the floor and marks it for redraw. OnUpdate repaints
 * every cell once per set_layer call.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The floor's tiles, one SpriteRenderer a cell at (x, -y), and each block id's chip and minimap
/// icon.
/// </summary>
public class CMapchipManager : MonoBehaviour
{
	Sprite[] sheet ;
	int w ;
	int h ;
	int iw ;
	int ih ;
	SpriteRenderer[] tiles ;
	Dictionary<int, Sprite> chips = new Dictionary<int, Sprite>() ;
	Dictionary<int, Color[]> icons = new Dictionary<int, Color[]>() ;
	CIBItemDataManager itemdata ;
	CIBObjectDataManager objectdata ;
	CDungeonLayer layer ;
	bool redraw ;

	public void init( string sheetname, int width, int height, int icon_w, int icon_h )
	{
		sheet = Resources.LoadAll<Sprite>( sheetname ) ;
		w = width ;
		h = height ;
		iw = icon_w ;
		ih = icon_h ;
		// Tiles are stored row by row: cell (x, y) is at x + y * w and placed at world (x, -y), so
		// rows go down the screen.
		tiles = new SpriteRenderer[w * h] ;
		for( int y = 0 ; y < h ; y++ )
		{
			for( int x = 0 ; x < w ; x++ )
			{
				GameObject go = new GameObject( "Chip" ) ;
				go.transform.SetParent( transform ) ;
				go.transform.position = new Vector3( x, -y ) ;
				tiles[x + y * w] = go.AddComponent<SpriteRenderer>() ;
			}
		}
	}

	/// <summary>
	/// mapdata is mapchip.csv: id, chip index and minimap colour as RRGGBBAA.
	/// </summary>
	public void register_mapchip( csv.CCSVReader mapdata )
	{
		for( int i = 0 ; i < mapdata.num_row() ; i++ )
		{
			int id = mapdata.int_value( i, "id" ) ;
			// The chip column indexes the sheet loaded in init, so register_mapchip must run after
			// init.
			chips[id] = sheet[mapdata.int_value( i, "chip" )] ;
			// The text is parsed as hex; "FF000080" gives red 1, green 0, blue 0 and alpha 128 /
			// 255, about 0.5.
			uint c = System.Convert.ToUInt32( mapdata.value( i, "minimap" ), 16 ) ;
			Color[] icon = new Color[iw * ih] ;
			System.Array.Fill( icon, new Color( ( c >> 24 ) / 255f, ( ( c >> 16 ) & 255 ) / 255f, ( ( c >> 8 ) & 255 ) / 255f, ( c & 255 ) / 255f ) ) ;
			icons[id] = icon ;
		}
	}

	public void register_objchip( CIBItemDataManager items, CIBObjectDataManager objects )
	{
		itemdata = items ;
		objectdata = objects ;
	}

	public void set_layer( CDungeonLayer layer )
	{
		this.layer = layer ;
		redraw = true ;
	}

	// a clear icon for an unknown id
	public Color[] minimap_icon( int id )
	{
		Color[] icon ;
		// An unknown id gets a new iw * ih array of default Color (0, 0, 0, 0), allocated on each
		// call.
		return icons.TryGetValue( id, out icon ) ? icon : new Color[iw * ih] ;
	}

	public void OnUpdate()
	{
		// Cells are redrawn only after set_layer, so later changes in the layer show on the next
		// set_layer call.
		if( !redraw )
		{
			return ;
		}
		redraw = false ;
		for( int y = 0 ; y < h ; y++ )
		{
			for( int x = 0 ; x < w ; x++ )
			{
				Sprite s ;
				// An unregistered block id leaves s null and the cell empty; an item on the cell
				// is drawn instead of the block chip.
				chips.TryGetValue( layer.mapblockid( x, y ), out s ) ;
				tiles[x + y * w].sprite = layer.is_exist_item( x, y ) ? IBSPRITE.icon_item[layer.item( x, y )] : s ;
			}
		}
	}
}
