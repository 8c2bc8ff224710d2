using System;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Plain object identified by its Guid Id. The configuration's "$id" gives the Id, and a
	/// "$ref" with the same Guid means this object.
	/// </summary>
	public abstract class SGJsonReferenceObject : ISGJsonReference
	{
		public Guid Id
		{
			get;
			set;
		}

		/// <summary>
		/// Any ISGJsonReference with the same Id is equal, as for SGMonoBehaviourService.
		/// </summary>
		public override bool Equals(object obj)
		{
			ISGJsonReference reference = obj as ISGJsonReference;
			return reference != null && this.Id.Equals(reference.Id);
		}

		public override int GetHashCode()
		{
			return this.Id.GetHashCode();
		}
	}
}
