/// <summary>
/// A state of the game. The manager starts and finishes it and hands it each frame's keys:
/// keyflag the keys that count this frame after key repeat, buttonsflag those held.
/// </summary>
internal abstract class CIBBraveGameManagerStrategy
{
	// each state's index, in the order of init_finished
	public const int TITLE = 0 ;
	public const int PLAYERMOVE = 1 ;
	public const int MENU = 2 ;
	public const int MENU_ITEM = 3 ;
	public const int MENU_ITEM_COMMAND = 4 ;
	public const int KANT = 5 ;
	public const int TOWN = 6 ;
	public const int HOMESTRAGE = 7 ;
	public const int KING = 8 ;
	public const int CLIENT = 9 ;
	public const int SMITH = 10 ;
	public const int PARA = 11 ;
	public const int TAVERN = 12 ;

	protected int index ;
	protected CIBBraveGameManagerStrategyManager sm ;

	public void init( int index, CIBBraveGameManagerStrategyManager manager )
	{
		this.index = index ;
		this.sm = manager ;
	}

	public virtual void OnStrategyStart( object param1, object param2 ) { }
	public virtual void OnStrategyFinish() { }
	public virtual void OnKeyDown( int keyflag, int buttonsflag ) { }
	public virtual void Update() { }
	public virtual void UpdateAfter() { }
}
