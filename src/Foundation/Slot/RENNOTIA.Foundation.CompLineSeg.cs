namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Same field layout as CompositeLineSeg. A change to one type is not reflected in the other.
    /// </summary>
    public struct CompLineSeg
    {
        public PhantomPoint pStart; //start of the pareline point
        public PhantomPoint pEnd; //end of the payline point
        public Quad pPaylineQuad; //quad to draw for this payline
        public PhantomRect uvRect;
    }
}
