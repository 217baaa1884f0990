/*
 * A page indicator that writes the current page and the page count through a format string,
 * redrawing the text after every change. init must run first because it finds the text child.
 */
using UnityEngine;

public class CUIIBPageFrame : MonoBehaviour
{
	UnityEngine.UI.Text pagetext;
	int cpage;		//上限ページ番号
	int ipage;		//現在ページ
	string ptformat;	//ページ数フォーマット
	
	void refresh ()
	{
		pagetext.text = string.Format (ptformat,ipage,cpage);
	}
	
	/// <summary>
	/// With the default format, page 2 of 5 shows as "2/5".
	/// </summary>
	public void init(int page_count,int page_index=0,string format = "{0}/{1}")
	{
		pagetext = transform.FindChild ("Text").GetComponent<UnityEngine.UI.Text>();
		ptformat = format;
		set_page_count (page_count);
		set_page_index (page_index);
	}
	
	public void set_page_count(int count)
	{
		cpage = count;
		refresh();
	}
	
	public void set_page_index(int index)
	{
		// Negative indexes are clamped to 0; there is no upper limit here.
		if( index < 0 ){
			ipage = 0;
		}else{
			ipage = index;
		}
		refresh();
	}
	
	/// <summary>
	/// Wraps from the last page to 1, so with three pages the sequence is 3 then 1.
	/// </summary>
	public void set_page_next()
	{
		if( ipage == cpage ){
			set_page_index(1);
		}else{
			set_page_index(ipage+1);
		}
	}
	
	public void set_page_prev()
	{
		// Wraps from page 1 to the last page, so with three pages the sequence is 1 then 3.
		if( ipage == 1 ){
			set_page_index(cpage);
		}else{
			set_page_index(ipage-1);
		}
	}
	
	public int page_count()
	{
		return cpage;
	}
	
	public int page_index()
	{
		return ipage;
	}
	
	public void set_visible(bool visible)
	{
		gameObject.SetActive(visible);
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{

	}
}
