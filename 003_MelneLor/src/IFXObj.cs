/// <summary>
/// One part of a YQ2AudioFx effect (an object, a sound or a shake) that the effect turns on and off,
/// steps and destroys.
/// </summary>
interface IFXObj
{
    void SetActive(bool isActive);
    void Destroy();
    void SetVolume(float soundVolume);
    void Update(float lostTime);
    bool NeedUpdate { get; }
}
