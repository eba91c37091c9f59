using System.Text;

namespace Telerik.WinControls.UI.Export.CSV
{
    /// <summary>
    /// Represents the base CSV element
    /// </summary>
    public abstract class ElementBase : IElement
	{
		private IElementsCollection _elements;

		/// <summary>
		/// Initializes a new instance of the Telerik.WinControls.UI.Export.CSV.ElementBase class
		/// </summary>
		protected ElementBase() : this(new ElementsCollection())
		{
		}

		/// <summary>
		/// Initializes a new instance of the Telerik.WinControls.UI.Export.CSV.ElementBase class
		/// </summary>
		/// <param name="elementsCollection">Forces the specified <see cref="ElementsCollection"/> to be used to contain the elements as children of the created ElementBase object.</param>
		public ElementBase(IElementsCollection elementsCollection)
		{
			// There is no null check here. A null collection makes Render throw once it enumerates
			// InnerElements.
			_elements = elementsCollection;
		}

		#region IElement Members
		/// <summary>
		/// Gets the <see cref="ElementsCollection"/> instance that contains all the children of this Element object 
		/// </summary>
		public virtual IElementsCollection InnerElements
		{
			get
			{
				return _elements;
			}
		}
		/// <summary>
		/// If the Element has children, it calls another protected method to render the children Elements first.
		/// </summary>
		public virtual void Render(StringBuilder sb)
		{
			RenderChildElements(sb);
		}
		#endregion    
		
		/// <summary>
		/// If the Element has children, this method enumerates the children and calls their Render() method first.
		/// </summary>
		protected virtual void RenderChildElements(StringBuilder sb)
		{
			// Enumerates InnerElements rather than _elements, so an override of that property
			// changes what is rendered. Children append to the shared StringBuilder in collection
			// order, each rendering its own children before the next sibling.
			foreach (IElement element in this.InnerElements)
			{
				element.Render(sb);
			}
		}
	}
}
