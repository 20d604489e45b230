/*
 * When enabled, passes Score to the Animator's "score" float and starts the FinalScoreTicker;
 * Awake caches the Animator before OnEnable needs it.
 */
using UnityEngine;

public class PictureScoringFinalScore : MonoBehaviour 
{
	public FinalScoreTicker finalScore;
	private Animator animator;
	public float Score {get;set;}
	
	void Awake()
	{
		animator = gameObject.GetComponent<Animator>();
	}
	
	// Use this for initialization
	void OnEnable () 
	{
		animator.SetFloat("score",Score);
		
		finalScore.StartCounting();
	}
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
	
	}
}
