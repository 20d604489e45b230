/// <summary>
/// Contract for objects that receive an IRPCService through a setter call.
/// </summary>
public interface IRPCServiceRequired
{
	void SetRPCService(IRPCService rpcService);
}
