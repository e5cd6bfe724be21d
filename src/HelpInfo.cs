/*
 * Holds one help entry: its id and the text ids of its question and answer, which HelpView
 * resolves through i18n.GetString. The parameterless constructor leaves all three fields at 0.
 */
using UnityEngine;

public class HelpInfo
{
	private int id;
	public int Id {
		get {
			return this.id;
		}
		set {
			id = value;
		}
	}

	private int txtQuestionId;
	public int TxtQuestionId {
		get {
			return this.txtQuestionId;
		}
		set {
			txtQuestionId = value;
		}
	}

	private int txtAnswerId;
	public int TxtAnswerId {
		get {
			return this.txtAnswerId;
		}
		set {
			txtAnswerId = value;
		}
	}

	public HelpInfo () 
	{

	}

	public HelpInfo (int id, int txtQuestionId, int txtAnswerId) 
	{
		this.id = id;
		this.txtQuestionId = txtQuestionId;
		this.txtAnswerId = txtAnswerId;
	}
}
