/*
 * Sizes the bonus-word panel's background for the current language and theme each time it is
 * enabled. It closes the linked Epanl when a mouse press and its release both land off this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Evaluepanl : MonoBehaviour {
    public Sprite epBG;
    public Image bgImage;
    public Epanl e;
    bool pressedOnPanel = false;
    void OnEnable()
    {
         float Canw=GameMatch.canvasSize.x;
        
        if (Canw > 1080) Canw = 1080;

        if (bgImage != null)
        {
            // When languageNow is not 0, the size and sprite change only if epBG is assigned.
            if (ShareClass.languageNow != 0)
            {
                if (epBG != null)
                {
                    if (ShareClass.Theme != ThemeType.normal)
                    {
                        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Canw, 820);

                    }
                    else
                    {
                        // The normal theme uses 1014/1080 of the capped canvas width. That gives
                        // 1014 at 1080, or 676 on a 720-wide canvas.
                        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(1014 * Canw / 1080, 866);
                    }
                    
                    bgImage.sprite = epBG;
                }

            }
            else
            {
                if (ShareClass.Theme == ThemeType.normal)
                {
                    transform.GetComponent<RectTransform>().sizeDelta = new Vector2(1014 * Canw / 1080, 706);
                }
                else
                {
                    transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Canw, 680);
                }
            }
        }

    }

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
             // Records whether the press started on the panel, so a drag that starts inside and is
             // released outside does not close it.
             pressedOnPanel= IsPointerOverGameObject(Input.mousePosition);
             
        }
        if (Input.GetMouseButtonUp(0)&&!IsPointerOverGameObject(Input.mousePosition)&&!pressedOnPanel)
        {   
            if(e.gameObject!=null)
            e.dianji(false);
        }
	}

    /// <summary>
    /// Raycasts every UI element under the position. It returns true only when one hit is this
    /// exact GameObject, so hits on child objects alone give false.
    /// </summary>
    public bool IsPointerOverGameObject(Vector2 screenPosition)
    {
        //创建一个点击事件
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        //将点击位置的屏幕坐标赋值给点击事件
        eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);

        List<RaycastResult> results = new List<RaycastResult>();
        //向点击处发射射线
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        for (int i = 0; i < results.Count; i++)
        {
            if (results[i].gameObject == gameObject)
            {
                return true;
            }
        }
        return false;
    }
}
