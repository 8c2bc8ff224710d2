namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Same field layout as CompLineSeg. Keep the two in step by hand if either changes.
    /// </summary>
    public struct CompositeLineSeg
    {
        public PhantomPoint pStart; //start of the pareline point
        public PhantomPoint pEnd; //end of the payline point
        public Quad pPaylineQuad; //quad to draw for this payline
        public PhantomRect uvRect;
    }
}
