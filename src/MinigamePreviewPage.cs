/*
 * A two-page preview: each page gets a button that shows the other page and records which one is
 * up in the static subItemID, 0 for the first and 1 for the second. onShow enlarges both preview
 * sprites to 2.5, enables both buttons and opens on the first page.
 */
using UnityEngine;

public class MinigamePreviewPage : AlarmPageView 
{
	private GameObject contentPage1;
	private GameObject contentPage2;

	private tk2dSprite previewSprite1;
	private tk2dSprite previewSprite2;

	public static int subItemID = 0;

	public static string productID = null;

	public override void Awake()
	{
		base.Awake();

		contentPage1 = transform.FindChild("PreviewPage1").gameObject;
		contentPage2 = transform.FindChild("PreviewPage2").gameObject;

		previewSprite1 = contentPage1.transform.FindChild("PreviewContent").GetComponent<tk2dSprite>();
		previewSprite2 = contentPage2.transform.FindChild("PreviewContent").GetComponent<tk2dSprite>();

		// btn1 sits on page 2 and goes back to page 1; btn2 sits on page 1 and goes forward.
		InputResponder btn1 = contentPage2.AddComponent<InputResponder>();
		InputResponder btn2 = contentPage1.AddComponent<InputResponder>();

		btn1.onTouch = delegate(){ 
			contentPage2.SetActive(false); 
			contentPage1.SetActive(true); 
			subItemID = 0;
		};

		btn2.onTouch = delegate(){
			contentPage2.SetActive(true); 
			contentPage1.SetActive(false);
			subItemID = 1;
		};
	}

	public override void onShow()
	{
		base.onShow();

		int curSpriteIndex = 0;

		curSpriteIndex = previewSprite1.spriteId;
		
		previewSprite1.spriteId = curSpriteIndex;
		
		curSpriteIndex = previewSprite2.spriteId;
		
		previewSprite2.spriteId = curSpriteIndex;
		
		previewSprite1.scale = previewSprite2.scale = new Vector3(2.5f, 2.5f, 2.5f);

		contentPage1.GetComponent<InputResponder>().enabled = true;
		contentPage2.GetComponent<InputResponder>().enabled = true;

		contentPage2.SetActive(false);
		contentPage1.SetActive(true);
	}

}
