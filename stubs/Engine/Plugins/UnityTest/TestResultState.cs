// Stand-in for Unity Test Tools (UnityTest.TestResultState): the game only names the type.
namespace UnityTest
{
	public enum TestResultState { }
}
