/*
 * Lays out one chapter block of up to four pagelevel entries. Chapter 0 holds packs 0 and 1, and
 * chapter n≥1 starts at pack (n−1)*4+2. Entries at or past Packnum are hidden. A block containing
 * the current pack is made opaque and gets the szxSp sprites, and its height and vertical offset
 * follow from num.
 */
using UnityEngine;
using UnityEngine.UI;

public class pangePanl : MonoBehaviour {
	public Text titleT;
	public pagelevel[] pagel;
	public Image[] szx;
	public Sprite[] szxSp;

	public void setNum(int num){
		titleT.text = ReadChapter.pagename[num];
		int page = 0;
		int pagep = 0;
		int jinagdi = 20;
		int pagenumb = 4;

		if(num == 0){
			pagel[2].gameObject.SetActive(false);
			pagel[3].gameObject.SetActive(false);
			pagenumb = 2;
			}

		
		if(num>0){
			// For num 2, packs 6 to 9 are used and the block sits 1740 units down.
			page = (num-1)*4+2;
			jinagdi =(num-1)*1050+690;
			}
		pagep = page;
		int xs = pagenumb;
		for(int i=0;i<pagenumb;i++){
			if(page<ShareClass.Packnum){
				pagel[i].init(page);
				}else{
					pagel[i].gameObject.SetActive(false);
					xs--;
					}
			
			page++;
			}

		// page is now one past the block's last pack, counting hidden entries, so this holds when
		// the whole block lies before the current pack.
		if(page <= ShareClass.Pack){
			transform.GetComponent<CanvasGroup>().alpha = 1;
			}
		if(ShareClass.Pack>=pagep&&ShareClass.Pack<page){
			transform.GetComponent<CanvasGroup>().alpha = 1;
			for(int i=0;i<3;i++){
				szx[i].sprite = szxSp[i];
				}
			}
		RectTransform rect = transform.GetComponent<RectTransform>();
		// Each visible entry adds 190 to a 250 base: four entries give 1010.
		rect.sizeDelta = new Vector2(940,250+(xs*190));
		transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-jinagdi);
		

		}
}
