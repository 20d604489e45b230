/**
 * \class Different award types for different captures
 *
 */
    
using UnityEngine;

/// <summary>
/// Internal, so only types in this assembly can implement it; each award type turns a Capture into
/// a CaptureScore.
/// </summary>
internal interface ICaptureAward
{
	CaptureScore GetScore(Capture capture);
}
