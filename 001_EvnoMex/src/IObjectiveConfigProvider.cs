/// <summary>
/// Returns a player objective config looked up by a parent uid and a uid.
/// </summary>
public interface IObjectiveConfigProvider {
	PBConfig.IPlayerObjectiveConfig GetConfig(string ParentUid, string Uid);
}
