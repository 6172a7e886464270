/// <summary>
/// 通用链表，各种接口按照STL list 的接口实现
/// </summary>
public class LinkList<T>
{
    /// <summary>
    /// Doubly linked node: v holds the value, before points toward the front, and next points
    /// toward the back.
    /// </summary>
    public class Node
    {
        public T v;
        public Node next;
        public Node before;
    }

    /// <summary>
    /// Both ends are null when the list is empty and the same node when it has one element; every
    /// method keeps the two in step.
    /// </summary>
    protected Node m_Front;
    protected Node m_Back;

    public LinkList()
    {
    }

    /// <summary>
    /// 插入一个节点到节点前面
    /// </summary>
    public void Insert(Node nextNode, T v)
    {
        // nextNode must belong to this list. A null nextNode appends at the back, and a head node
        // goes through PushFront so that m_Front moves.
        if (nextNode == null)
        {
            PushBack(v);
        }
        else
        {
            Node front = nextNode.before;

            if (front == null)
            {
                PushFront(v);
            }
            else
            {
                Node node = new Node();
                node.v = v;
                node.before = front;
                node.next = nextNode;

                // The chained assignment points both neighbours at the new node.
                front.next = nextNode.before = node;
            }
        }
    }

    /// <summary>
    /// 推入队列的尾部
    /// </summary>
    public void PushBack(T v)
    {
        if (m_Back == null)
        {
            // On an empty list, one node becomes both front and back.
            m_Back = m_Front = new Node();

            m_Front.next = m_Back.before = null;

            m_Back.v = v;
        }
        else
        {
            Node node = new Node();
            node.before = m_Back;
            node.next = null;
            node.v = v;

            m_Back.next = node;

            m_Back = node;
        }
    }

    /// <summary>
    /// 推入队列的头
    /// </summary>
    public void PushFront(T v)
    {
        if (m_Front == null)
        {
            m_Back = m_Front = new Node();

            m_Front.next = m_Back.before = null;

            m_Front.v = v;
        }
        else
        {
            Node node = new Node();
            m_Front.before = null;
            node.next = m_Front;
            node.v = v;

            m_Front.before = node;

            m_Front = node;
        }
    }

	/// <summary>
	/// 这个方法会删除节点
	/// 这个方法删除节点后，返回下一个节点，或者失败返回空
	/// </summary>
	/// <param name="node">Node.</param>
	public Node RemoveNode(Node node)
	{
		if (node == null)
		{
			return null;
		}
		
		// Example with A, B, C: removing A returns B; removing B links A to C and returns C;
		// removing C returns null.
		if (node == m_Front)
		{
			PopFront();
			
			return m_Front;
		}
		
		if (node == m_Back)
		{
			PopBackend();
			return null;
		}
		
		Node before = node.before;
		Node next = node.next;
		
		// Only the neighbours are relinked; the removed node keeps its own next and before.
		before.next = next;
		next.before = before;
		
		return next;
	}

    /// <summary>
    /// 弹出队列头
    /// </summary>
    public void PopFront()
    {
        if (m_Front != null)
        {
            // Removing the only element empties both ends.
            if (m_Front.next == null)
            {
                m_Back = m_Front = null;
            }
            else
            {
                m_Front = m_Front.next;
                m_Front.before = null;
            }
        }
    }

    /// <summary>
    /// 弹出队列尾
    /// </summary>
    public void PopBackend()
    {
        if (m_Back != null)
        {
            if (m_Back.before == null)
            {
                m_Back = m_Front = null;
            }
            else
            {
                m_Back = m_Back.before;
                m_Back.next = null;
            }
        }
    }

    public void Clear()
    {
        // Only the end references are dropped; the nodes are not unlinked from one another.
        m_Back = m_Front = null;
    }

    /// <summary>
    /// Null when the list is empty; walk forward through next until it is null.
    /// </summary>
    public Node Front
    {
        get { return m_Front; }
    }

    public Node Back
    {
        get { return m_Back; }
    }

}
