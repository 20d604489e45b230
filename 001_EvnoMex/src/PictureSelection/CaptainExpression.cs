/*
 * Forwards a facial-expression-finished signal to the handler assigned to the callback field, and
 * does nothing when none is assigned.
 */
using UnityEngine;

namespace PictureSelection
{
    public class CaptainExpression : MonoBehaviour
    {
    	public delegate void CaptainExpressionEnded();

    	public CaptainExpressionEnded OnCaptainExpressionEnded;

    	public void FacialExpressionEnded()
    	{
    		if (OnCaptainExpressionEnded != null)
    		{
    			OnCaptainExpressionEnded();
    		}
    	}
    }
}
