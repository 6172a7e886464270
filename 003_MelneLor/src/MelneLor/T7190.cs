// The display actors under the names the obfuscated code gives them: each name below is the same
// class as the one it stands for (same constructor, same place in the hierarchy).
global using T7190 = MelneLor.DrawActorBase;
global using FriendlyEvInfo = MelneLor.DrawActorBase;
global using T7216 = MelneLor.DrawObj3D;
global using T7193 = MelneLor.DrawEffect;
global using T725B = MelneLor.DrawAttackRange;
global using T71D9 = MelneLor.DrawOverheadPanel;
global using T7239 = FightWorldActor;
global using T72FD = MelneLor.ChangeAvatarEvInfo;
global using T72BA = MelneLor.ObjLineEvInfo;
global using T729D = MelneLor.SquareFlogEvInfo;
global using T1EEC = MelneLor.AudioResItem;
global using T71D8 = MelneLor.AvatarMaterialType;
global using T71F2 = MelneLor.ResourceCategory;
global using T7278 = MelneLor.Obj3DType;
global using FightActor = MelneLor.DrawActorBase;
// The colour material of an avatar change (ChangeAvatarEvInfo's cmType) under the key's names.
global using ArmyType = MelneLor.AvatarMaterialType;
global using FriendlyPerformer = MelneLor.AvatarMaterialType;
