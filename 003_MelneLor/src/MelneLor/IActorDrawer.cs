/*
 * Contract for drawing actors: a reset, a notice when an actor is born, and three per-frame calls
 * that take deltaTime; DrawActors can be forced.
 */
namespace MelneLor
{
	internal interface IActorDrawer
	{
		void Reset();

		void OnActorBirth(FightActor actor);

		void Update0(float deltaTime);

		void DrawActors(float deltaTime, bool force);

		void Update2(float deltaTime);
	}
}
