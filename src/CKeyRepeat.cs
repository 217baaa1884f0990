/// <summary>
/// Key repeat of one key: a held key counts on its first frame, then on every 5th frame from the
/// 20th on.
/// </summary>
public class CKeyRepeat
{
	int count;
	bool held;

	/// <summary>
	/// Called in a frame where the key is held.
	/// </summary>
	public bool is_valid()
	{
		this.held = true;
		return this.count == 0 || (this.count >= 20 && (this.count - 20) % 5 == 0);
	}

	/// <summary>
	/// Ends a frame: a held key counts on, a released one starts over.
	/// </summary>
	public void frame()
	{
		this.count = this.held ? this.count + 1 : 0;
		this.held = false;
	}
}
