/*
 * Serializable holder for a message's id, read flag, sender, age, subject, content and
 * attachments, all set once by the constructor.
 */
namespace Core
{

[System.Serializable]
public sealed class MessageRecord
{
	private string messageId;

	private bool isRead;

	private string sender;

	private System.TimeSpan age;

	private System.Collections.Generic.Dictionary<string, object> content;

	private string subject;

	private System.Collections.Generic.Dictionary<string, object> attachments;

	public MessageRecord(string messageId, bool isRead, string sender, System.TimeSpan age, string subject, System.Collections.Generic.Dictionary<string, object> content, System.Collections.Generic.Dictionary<string, object> attachments)
	{
		// A preset read flag is written first and replaced by the isRead argument just after.
		this.isRead = AssemblyLoader.ccv(130455) != 0;
		this.messageId = messageId;
		this.isRead = isRead;
		this.sender = sender;
		this.age = age;
		this.content = content;
		this.subject = subject;
		this.attachments = attachments;
	}
}

}
