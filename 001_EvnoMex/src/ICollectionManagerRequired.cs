/*
 * Lets an ICollectionManager be injected into an implementing object through SetCollection.
 */
using UnityEngine;

public interface ICollectionManagerRequired
{
	void SetCollection(ICollectionManager collectionManager);
}
