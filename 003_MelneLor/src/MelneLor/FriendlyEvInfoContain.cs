namespace MelneLor
{
    /// <summary>
    /// 用于显示FriendlyPerformer的事件
    /// </summary>
    public class FriendlyEvInfoContain
    {
        public LinkList<FriendlyEvInfo> FriendlyEvInfoLst = PrivaLix.Create<LinkList<FriendlyEvInfo>>(new LinkList<FriendlyEvInfo>());

        public FriendlyEvInfoContain()
        {
        }

        /// <summary>
        /// Keeps the list sorted by cttime with one insertion-sort pass from the back. An equal
        /// cttime is not swapped, so events with the same time stay in arrival order.
        /// </summary>
        public void AddEvent(FriendlyEvInfo evInfo)
        {
            FriendlyEvInfoLst.PushBack(evInfo);
            var _iter = FriendlyEvInfoLst.Back;
            while (_iter.before != null)
            {
                if (_iter.v.cttime < _iter.before.v.cttime)
                {
                    var _temp = _iter.v;
                    _iter.v = _iter.before.v;
                    _iter.before.v = _temp;
                    _iter = _iter.before;
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Walks back from the tail over events at or after ctTime and removes only those marked
        /// isVoid; non-void ones stay. This relies on the list being sorted by cttime.
        /// </summary>
        public void CutCTTime(float ctTime)
        {
            var _iter = FriendlyEvInfoLst.Back;
            while (_iter != null && _iter.v.cttime >= ctTime)
            {
                // Step back before removing so the iterator never points at a removed node.
                var _isv = _iter;
                _iter = _iter.before;
                if (_isv.v.isVoid)
                {
                    FriendlyEvInfoLst.RemoveNode(_isv);
                }
            }
        }


        public void Clear()
        {
            FriendlyEvInfoLst.Clear();
        }
    }
}
