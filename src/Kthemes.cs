/*
 * Key button showing a scene sprite. Assigning tvalue loads the sprite through
 * MySprite.GetScenSprite, sets tz and calls tiaoz. gaibianzt switches between a normal state and a
 * selected state that adds an anchor point to the shared static GUIBezierPath and greys the key,
 * then refreshes GameScene's text. clear returns every key in `keys` to normal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Kthemes : KeyParent
{
    string v;
    public Image btn;
    public static GUIBezierPath guixian;
    public ParticleSystem[] lizi;
    private BoxCollider2D box2d;
    private void Awake()
    {
        box2d = transform.GetComponent<BoxCollider2D>();
    }

    private void OnEnable()
    {
        // Keys default to 0.95 scale with a 190×190 collider. When keynum is 7 they shrink to 0.9
        // with a 130×130 collider.
        float sca = 0.95f;
        float size = 190f;
        if (keynum == 7)
        {
            sca = 0.9f;
            size = 130f;
        }
        transform.localScale = new Vector3(sca, sca, 1);
        box2d.size = new Vector2(size, size);
    }
    public override string tvalue
    {
        get { return v; }
        set {
            v = value;
            btn.sprite = MySprite.GetScenSprite(v);
            tz = true;
            tiaoz();
        }
    }
    public override void gaibianzt(int type)
    {
        if (type == 0)
        {
            // Type 0 removes an anchor point. Any other type adds one at the key's local position
            // with z forced to -10.
            guixian.removeAnchorPoint();
            if (btn != null) btn.color = Color.white;
            transform.localScale = new Vector3(1,1,0);
        }
        else
        {
            Vector3 point = transform.localPosition;
            point.z = -10;
            guixian.addAnchorPoint(point);
            transform.localScale = new Vector3(1.05f,1.05f,0);
            btn.color = new Color(200f / 255f, 200f / 255f, 200f / 255f, 200f / 255f);
        }
        GameScene.single.xText.gengxingtext();
    }
    /// <summary>
    /// 将按钮外框的颜色变灰，代表不可用或已用
    /// </summary>
    public override void keySetForbuy(bool usedUp)
    {
        if (usedUp)
        {
            btn.color = new Color(200f / 255f, 200f / 255f, 200f / 255f, 200f / 255f);
        }
        else
        {
            btn.color = Color.white;
        }
    }
    public override void clear()
    {
        // Each key goes back to state 0, removing its anchor point, before the list is emptied.
        foreach (Kthemes k in keys)
            k.gaibianzt(0);
        keys.Clear();
    }
    public void lizibof()
    {
        // lizi must hold at least two particle systems.
        lizi[0].Play();
        lizi[1].Play();
    }
}
