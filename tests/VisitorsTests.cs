/*
 * Follows visitors on one island of the World scene: the island's director spawns a transport at a
 * parking lot, the docked transport lets visitors out at the lot's entrance, they walk to a wander
 * point, and they leave back through the lot, after which the transport departs. Island builds the
 * scene through WorldTests.World with a saved parking building and the prefabs this flow uses. The
 * tests step frames with boot.RunUntil and run behaviour-tree actions directly with
 * WorldTests.Execute against the director's or a visitor's blackboard. A lot whose construction is
 * not completed must get no transport.
 */
using System.Collections.Generic;
using NodeCanvas;
using NodeCanvas.Variables;
using PBGame;
using UnityEngine;
using Xunit;

public class VisitorsTests
{
	/// <summary>
	/// The World scene with a saved parking lot beside the exhibit: the lot's prefab (its model's entrance 4 m ahead),
	/// its landing transport, a visitor, and the island's visitor director with the lot's parking spot and a wander point.
	/// </summary>
	static WorldScene Island(GameBoot boot, out NPCDirector director, BuildingStatus status = BuildingStatus.FINISHED, int level = 1)
	{
		// Assigned inside the prefabs callback and copied to the out parameter after World
		// returns, because C# does not let a lambda use an out parameter.
		NPCDirector made = null;
		WorldScene world = WorldTests.World(boot, save: saved => saved.Museum.Buildings.Add(WorldTests.Saved("ReefParking", BuildingType.PARKING, status, level, -20)), prefabs: w => {
			GameObject lot = w.Prefab<ParkingLotState>(BuildingsFactory.PARKING_PREFAB).gameObject;
			lot.AddComponent<BoxCollider>();
			WorldScene.Wire(lot.AddComponent<BuildingAI>());
			GameObject model = w.Prefab("Parking_Reef_1");
			model.AddComponent<BoxCollider>();
			// The entrance offset is in the model's local space; the test later turns the same
			// offset into a world point with the lot's transform.
			model.AddComponent<BuildingEntranceInfo>().EntrancePositions = new[] { new Vector3(0, 0, 4) };
			TransportAnimatedState transport = w.Prefab<TransportAnimatedState>("Transport_Reef", 0);
			transport.animator = transport.gameObject.AddComponent<Animator>();
			GameObject visitor = WorldTests.Npc<VisitorsAI>(w, "Visitor");
			visitor.AddComponent<NavMeshObstacle>();
			VisitorVariant variant = visitor.AddComponent<VisitorVariant>();
			WorldScene.Wire(variant, 1);
			variant.meshRenderer.sharedMaterial = new Material(Shader.Find("Visitor"));
			w.Prefab<SpeechBubbleController>("Speech_Bubble");
			// The manager's only visitor prefab is the one built above, so every spawned visitor
			// carries its VisitorsAI, VisitorVariant and obstacle.
			VisitorsManager visitors = w.Museum.AddComponent<VisitorsManager>();
			visitors.npcPrefabs = new List<GameObject> { visitor };
			made = WorldScene.Add<NPCDirector>(w.Museum, "ReefDirector", 0);
			// The "visitors" list on the director's blackboard is the list the first test reads to
			// see who is on the island.
			made.exhibitUid = "ReefExhibit";
			made.gameObject.AddComponent<Blackboard>().SetDataValue("visitors", new List<GameObject>());
			made.behaviourTrees.Add(new TreeAndBlackboard { blackboard = w.Prefab<Blackboard>() });
			GameObject spot = WorldScene.Child(made.gameObject, "ReefSpot");
			// The transport is expected to appear at this parking spot, and a visitor walking to
			// the wander point gets (0, 0, 30) as its agent's destination.
			spot.transform.position = new Vector3(-30, 0, 5);
			made.parkingSpots.Add(spot);
			GameObject wander = WorldScene.Child(made.gameObject, "Wander");
			wander.transform.position = new Vector3(0, 0, 30);
			made.wanderingPoints.Add(wander);
		});
		director = made;
		return world;
	}

	[Fact]
	public void ATransportBringsVisitorsToTheLotAndTakesThemAway()
	{
		using (GameBoot boot = new GameBoot()) {
			WorldScene world = Island(boot, out NPCDirector director);
			Assert.True(boot.RunUntil(director.CanSpawnTransport, 10));
			ParkingLotState lot = world.Placement.buildingsHolder.GetComponentInChildren<ParkingLotState>();
			List<GameObject> visitors = director.GetComponent<Blackboard>().GetDataValue<List<GameObject>>("visitors");

			// The wave is capped at the lot's four visitors; while the transport lands, the lot takes no other.
			Assert.Equal(4, director.SpawnTransport(6));
			Assert.True(lot.IsTransportOnHisWay());
			Assert.False(director.CanSpawnTransport());
			TransportState transport = lot.GetComponentInChildren<TransportState>();
			Assert.True(Vector3.Distance(new Vector3(-30, 0, 5), transport.transform.position) < 0.001f);
			// Nobody can leave yet: no transport waits at a lot.
			VisitorsAI early = WorldTests.Npc<VisitorsAI>(world, "Early").GetComponent<VisitorsAI>();
			early.npcDirector = director;
			BBGameObject exitLot = new BBGameObject();
			WorldTests.Execute(new EvnoMex.NodeCanvas.Actions.GetExitPosition { saveAs = new BBVector(), exitParkingLot = exitLot }, early, director.GetComponent<Blackboard>());
			Assert.Null(exitLot.value);

			// Docked, it lets its visitors out one by one at the lot's entrance; each walks off to the island's wander point.
			Assert.True(boot.RunUntil(lot.IsTransportOnDock, 5));
			// The failure message lists the world's errors so that a timed-out wait shows what
			// went wrong.
			Assert.True(boot.RunUntil(() => visitors.Count == 4, 20), string.Join("\n", world.Errors));
			Vector3 entrance = lot.transform.TransformPoint(new Vector3(0, 0, 4));
			foreach (GameObject visitor in visitors) {
				Assert.True(Vector3.Distance(entrance, visitor.transform.position) < 0.001f);
				Blackboard mind = visitor.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().blackboard;
				// Same, not Equal: each visitor's blackboard holds the director's own list, so
				// later changes to the director's wander points reach every visitor.
				Assert.Same(director.wanderingPoints, mind.GetDataValue<List<GameObject>>("wanderPoints"));
				EvnoMex.NodeCanvas.Actions.MoveToWanderPosition walk = visitor.AddComponent<EvnoMex.NodeCanvas.Actions.MoveToWanderPosition>();
				walk.TargetPosition = new BBVector { value = director.wanderingPoints[0].transform.position };
				WorldTests.Execute(walk, visitor.GetComponent<NavMeshAgent>(), mind);
				Assert.Equal(new Vector3(0, 0, 30), visitor.GetComponent<NavMeshAgent>().destination);
			}

			// They leave through the docked lot; the transport waits for all four, then takes off with them.
			foreach (GameObject visitor in visitors.ToArray()) {
				// The transport stays docked until the last of the four has left, and each visitor
				// is sent to this lot's entrance.
				Assert.True(lot.IsTransportOnDock());
				Blackboard mind = visitor.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().blackboard;
				BBVector exit = new BBVector();
				exitLot = new BBGameObject();
				WorldTests.Execute(new EvnoMex.NodeCanvas.Actions.GetExitPosition { saveAs = exit, exitParkingLot = exitLot }, visitor.GetComponent<VisitorsAI>(), mind);
				Assert.Same(lot.gameObject, exitLot.value);
				Assert.Equal(entrance, exit.value);
				WorldTests.Execute(new EvnoMex.NodeCanvas.Actions.NotifyDirectorOfLeaving { exitParkingLot = exitLot }, visitor.GetComponent<VisitorsAI>(), mind);
			}
			Assert.Empty(visitors);
			// Right after the last visitor leaves, the lot is neither docked nor awaiting a
			// transport and the director cannot spawn yet; only after the transport has gone does
			// spawning become possible again.
			Assert.False(lot.IsTransportOnDock() || lot.IsTransportOnHisWay() || director.CanSpawnTransport());
			Assert.True(boot.RunUntil(director.CanSpawnTransport, 5));
			Assert.Null(lot.GetComponentInChildren<TransportState>());
			world.NoErrors();
		}
	}

	[Fact]
	public void AFinishedButUnopenedLotGetsNoTransportUntilItsConstructionIsCompleted()
	{
		using (GameBoot boot = new GameBoot()) {
			// The lot is at level 0 and in COMPLETE_CONSTRUCTION: built, but not yet opened.
			WorldScene world = Island(boot, out NPCDirector director, BuildingStatus.COMPLETE_CONSTRUCTION, 0);
			// Completing shows the upgrade effect.
			world.Prefab<CompleteTooltip>("CompleteTooltip_P");
			world.UpgradeEffectPrefabs();
			world.RunFrames(30);
			ParkingLotState lot = world.Placement.buildingsHolder.GetComponentInChildren<ParkingLotState>();
			Assert.False(director.CanSpawnTransport());
			// A spawn request for an unopened lot must create no transport.
			director.SpawnTransport(4);
			Assert.Null(lot.GetComponentInChildren<TransportState>());

			lot.CompleteConstruction();
			Assert.True(boot.RunUntil(director.CanSpawnTransport, 5));
			director.SpawnTransport(4);
			Assert.True(lot.IsTransportOnHisWay());
			world.NoErrors();
		}
	}
}
