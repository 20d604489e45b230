/*
 * Queues RPCRequest objects, runs them as a coroutine with an optional bool callback, and reports
 * connectivity through a callback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public interface IRPCService
{
    void AddRequest(RPCRequest req);
    IEnumerator DoAllRequests(Action<bool> callback = null);
    void ExecuteRequests();
    void IsConnectedToInternet(UnityEngine.Events.UnityAction<bool> callback);
}
