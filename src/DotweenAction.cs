/*
 * Shakes a transform 10 local units left and right, yoyos the sequence twice, then restores the
 * saved position.
 */
using UnityEngine;
using DG.Tweening;

public class DotweenAction{

	public static void shake(Transform tran){
		Vector3 vec3 = tran.localPosition;
		Sequence seq = DOTween.Sequence();
		seq.Append(tran.DOLocalMoveX(vec3.x - 10,0.1f));
		seq.Append(tran.DOLocalMoveX(vec3.x + 10,0.1f));
		seq.SetLoops(2, LoopType.Yoyo).OnComplete(()=>{
			tran.localPosition = vec3;
		});
	}
}
