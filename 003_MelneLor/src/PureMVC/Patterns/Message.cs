using System;
namespace PureMVC.Patterns
{
	/// <summary>
	/// <c>MVC</c> settings for the body
	/// </summary>
	public class Message : IMessage
	{
        /// <summary>
        /// 消息类型
        /// </summary>
        private string m_name;

        /// <summary>
        /// 类型描述
        /// </summary>
        private string m_type;

        /// <summary>
        /// 消息体
        /// </summary>
        private object m_body;

		/// <summary>
		/// Constructor
		/// </summary>
		public Message(string name) : this(name, null, null)
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Message(string name, object body) : this(name, body, null)
		{

		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public Message(string name, object body, string type)
		{
			m_name = name;
			m_body = body;
			m_type = type;
		}
		
		#region IMessage Members
		/// <summary>
		/// Get the string representation of the <c>Message</c> instance
		/// </summary>
		/// <returns>"Notification Name: ... Body: ... Type: ...", with 'null' for a missing body or type</returns>
		public override string ToString()
		{
			string ret = "Notification Name: " + Name;
			ret += "\nBody:" + ((Body == null ) ? "null" : Body.ToString() );
			ret += "\nType:" + ((Type == null ) ?	"null"	:	Type );
			return ret;
		} 
		
		/// <summary>
		/// Name is fixed at construction; Body and Type can be changed later.
		/// </summary>
		public virtual string Name
		{
			get { return m_name; }
		}
		
		public virtual object Body
		{
			get { return m_body; }
			set { m_body = value; }
		}
		
		public virtual string Type
		{
			get { return m_type; }
			set { m_type = value; }
		}
		#endregion
	}
}
