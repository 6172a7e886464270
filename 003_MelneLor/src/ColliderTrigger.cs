/*
 * Acts as a singleton hub for click, drag and contact messages forwarded by ColliderManager
 * components, and republishes them through five static QKEvents that every listener shares. A
 * click stored by OnMouseUpAsButton_WithoutOverUI arms ClickObject and clears LastObj. When that
 * object next reports trigger stay, Add raises OnCollision once and disarms it. Add also keeps
 * recent distinct objects in a list capped at Capcity, dropping the oldest first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ColliderTrigger : MonoEX.Singleton<ColliderTrigger>
{
    #region public
    public GameObject ClickObject;
    #endregion
    #region Event
    public static QKEvent OnCollision = MemoryManage.Create<QKEvent>(new QKEvent());
    public static QKEvent OnExit = MemoryManage.Create<QKEvent>(new QKEvent());
    public static QKEvent OnClickModel = MemoryManage.Create<QKEvent>(new QKEvent());
    public static QKEvent OnEnter = MemoryManage.Create<QKEvent>(new QKEvent());
    public static QKEvent OnMouseDrag = MemoryManage.Create<QKEvent>(new QKEvent());
    #endregion
    #region Private
    private GameObject LastObj;
    public Vector3 MousePosition = Vector3.zero;
    private List<GameObject> Colliders = MemoryManage.Create<List<GameObject>>(new List<GameObject>());
    private int Capcity = 10;
    #endregion
    #region Function

    public void Add(GameObject _gameobject)
    {
        // OnTriggerStay calls this every physics step, so repeat reports of the last object return
        // early. Exit or a click clears LastObj, which lets the object through again.
        if (LastObj == _gameobject)
        {
            return;
        }
        // The oldest entry goes first: with Capcity 10 and ten entries, adding an eleventh removes
        // index 0.
        if (Colliders.Count >= Capcity)
        {
            Colliders.RemoveAt(0);
        }
        LastObj = _gameobject;
        Colliders.Add(_gameobject);
        if(OnCollision.HasCallback && ClickObject == _gameobject)
        {
            LMEvent.PostColliderBegin(_gameobject);
            OnCollision.Call(_gameobject);
            ClickObject = null;
        }
    }
    /// <summary>
    /// Trims only when shrinking, removing from the front. Going from 10 to 6 with ten entries
    /// removes four and leaves the six newest; raising the cap removes nothing.
    /// </summary>
    public void SetCapcity(int _Number)
    {
        if (Capcity > _Number)
        {
            for (int i = 0; i < (Capcity - _Number) && Colliders.Count > _Number; i++)
            {
                Colliders.RemoveAt(0);
            }
        }
        Capcity = _Number;
    }
    public void Exit(GameObject _gameobject)
    {
        if (_gameobject == LastObj)
        {
            LastObj = null;
        }
        if (OnExit.HasCallback)
        {
            OnExit.Call(_gameobject);
        }
    }

    public void OnTriggerEnter(GameObject _gameobject)
    {
        if (OnEnter.HasCallback)
        {
            OnEnter.Call(_gameobject);
        }
    }

    public void OnDrag(GameObject _gameobject)
    {

        if (QY2LessonManager.Single.IsOverUI(_gameobject))
        {
			return;
        }
        IdentityCard icard = _gameobject.GetComponent<IdentityCard>();
        if (icard.identity == IdentityType.Building)
        {
            // MousePosition holds the previous frame's position, so dis is this frame's movement,
            // and only Building objects report it.
            var dis = Input.mousePosition - MousePosition;
            if (OnMouseDrag.HasCallback)
            {
                OnMouseDrag.Call(dis);
            }
        }
    }

    public void OnMouseUpAsButton_WithoutOverUI(GameObject _gameobject)
    {
        if (OnClickModel.HasCallback)
        {
            OnClickModel.Call(_gameobject);
            // The click is routed to character movement only when a listener exists: any target
            // that isn't a Building becomes the CharacterManager destination.
            if (_gameobject != null)
            {
                var card = _gameobject.GetComponent<IdentityCard>();
                IdentityType identity = card.identity;
                if (identity != IdentityType.Building)
                {
                    CharacterManager.Single.NeedResponse = true;
                    CharacterManager.Single.SetDestination(_gameobject);
                }
            }
        }
        // Set even when there are no listeners, which arms Add to raise OnCollision when this
        // object next reports trigger stay.
        ClickObject = _gameobject;
        LastObj = null;
    }
    public void OnMouseUpAsButton(GameObject _gameobject)
    {
        if (QY2LessonManager.Single.IsOverUI(_gameobject))
        {
            return;
        }
        // A release that ends a camera drag is not treated as a click; when no camera controller
        // exists, every release counts.
        bool _dragdCamera = false;
        if (ZhuchengCameraCtrl.Single != null)
        {
            _dragdCamera = ZhuchengCameraCtrl.Single.IsDragd;
        }

        if (!_dragdCamera)
        {
            this.OnMouseUpAsButton_WithoutOverUI(_gameobject);
        }
        return;
    }
    /// <summary>
    /// ClickObject is left as it is, so an armed click survives a Clear.
    /// </summary>
    public void Clear()
    {
        Colliders.Clear();
        LastObj = null;
    }
    #endregion
}
