/*
 * Loads an animated composition described by an XML text asset into an array of
 * PhantomAfterEffectsLayer objects, then plays and draws them using the frame timing inherited
 * from AnimatingTileMap. Loading first scans the XML once or twice to size the layer array and the
 * per-layer frame arrays. It then reads the XML again to fill in layer textures or tile maps,
 * per-frame transforms, blending, masks and an optional clip rectangle, and ends by setting the
 * playback range and calling CleanFrameInfo on every layer. At run time Update advances the shared
 * frame counter and passes it to each layer, and Draw pushes an optional clip, draws every layer
 * at that frame and pops the clip. Replacement sprites can be fed from asset pools keyed by layer
 * index, and the IAsset members let an AssetPool clone, draw, update and release compositions.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Xml;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation
{
    /// <summary>
    /// An AE Composition is made up of a series of layers that each contain a fully animated graphic. 
    /// An AECompAnimation stores an AfterEffectsLayer matrix, where each layer animates for each frame.
    /// </summary>
    public class AnimatingAEComposition : AnimatingTileMap, IAsset
	{
		/// <summary>
		/// One entry per composition layer, updated and drawn in array order. Null until
		/// SetupNumberOfLayersAndFrames or SetAllAECompDataManually sets it. Slots are chosen by a
		/// "layer" attribute or by the order of Layer and Tilemap elements in the file. Entries can
		/// be null when set manually, so most loops skip null entries.
		/// </summary>
		private PhantomAfterEffectsLayer[]                  layers;
                                                            
        /// <summary>
        /// When set, Draw pushes a clip rectangle before drawing the layers and pops it afterwards.
        /// bClipRectIsRelative chooses between the fixed clipRect and a rectangle built around the
        /// draw position from relativeClipRect's size.
        /// </summary>
        private Boolean                                     bIsUsingClipRect;
        private Boolean                                     bClipRectIsRelative;
        /// <summary>
        /// A ClipRect element fills both rectangles with the same values. clipRect is used exactly
        /// as stored, while Draw reads only the w and h of relativeClipRect.
        /// </summary>
        private PhantomRect                                 clipRect;
        private PhantomRect                                 relativeClipRect;
                                                            
        /// <summary>
        /// Composition width and height from the Composition element. They turn pixel sizes from
        /// the file into fractions of the composition and stay zero until a file is loaded or the
        /// data is set manually.
        /// </summary>
        private Single                                      fScreenWidth;
        private Single                                      fScreenHeight;
                                                            
        /// <summary>
        /// Anchor passed to every layer draw and to GetCenterPointAtFrame; the constructor places
        /// it at the middle, (0.5, 0.5).
        /// </summary>
        private PhantomPoint                                centerPoint;
        /// <summary>
        /// When true, StartAnimating and StopAnimating also start and stop each layer's own
        /// animation; otherwise those calls only run ResetHasAnimated on the layers.
        /// </summary>
        private Boolean                                     bAnimateAttachedLayersSimultaneously;
        /// <summary>
        /// Layer count and per-layer frame counts worked out by SetupNumberOfLayersAndFrames before
        /// the main parse; each entry of _numOfFrames sizes that layer's frame store through
        /// CreateNewFrames.
        /// </summary>
        private int                                         _numOfLayers;
        private int[]                                       _numOfFrames;
                                                            
        /// <summary>
        /// Pool that created this instance through CloneAsset. ReleaseAsset hands the instance back
        /// to it, and it stays null for compositions not made by a pool.
        /// </summary>
        private AssetPool                                   assetPool_OwningPool;
        /// <summary>
        /// Pools keyed by layer index. InitReplacements takes one asset from each pool to build a
        /// sprite that is shown in place of that layer, and Clone registers the same pool objects
        /// on the copy.
        /// </summary>
        private Dictionary<int, AssetPool>                  assetPools_ReplacementPoolsByLayerIndex;
        /// <summary>
        /// Sprites created by InitReplacements, kept so that StartAnimating and StopAnimating start
        /// and stop them along with the composition.
        /// </summary>
        private List<HydraSprite>                          sprites_ActiveReplacements;
        
        // ==========================================================
        public AnimatingAEComposition()
        {
            // Layers stay null until a load or SetAllAECompDataManually, which is why every layer
            // loop checks for null first.
            layers = null;
            
            // Initialize Dictionary for replacement pools.
            assetPools_ReplacementPoolsByLayerIndex = new Dictionary<int, AssetPool>();
            
            // Initialize List for replacement Hydra Sprites.
            sprites_ActiveReplacements = new List<HydraSprite>();
            
            // Create new interpolation holders so we don't allocate these each update/draw.
            centerPoint = new PhantomPoint(0.5f, 0.5f);
            centerPoint = new PhantomPoint(0.5f, 0.5f);
        }
		
		// ==========================================================
		public void SetAllAECompDataManually( PhantomAfterEffectsLayer[] newLayers, Boolean bNewUsingClip, Boolean bNewRelativeClip, 
                                              PhantomRect pRect_NewClip, PhantomRect pRect_NewRelativeClip, 
                                              Single fNewScreenWidth, Single fNewScreenHeight, PhantomPoint pPoint_NewCenter)
		{
            // Stores every argument by reference without copying or checking. Clone passes freshly
            // cloned layers, rectangles and point, so the copy shares none of them with the
            // source. Frame arrays and playback info are not touched here.
            layers = newLayers;
            
            bIsUsingClipRect = bNewUsingClip;
            bClipRectIsRelative = bNewRelativeClip;
            clipRect = pRect_NewClip;
            relativeClipRect = pRect_NewRelativeClip;
            fScreenWidth = fNewScreenWidth;
            fScreenHeight = fNewScreenHeight;
            centerPoint = pPoint_NewCenter;
		}
		
		// ==========================================================
		public override AnimatingTileMap Clone()
		{
            // Builds a copy whose layers, clip rectangles and centre point are cloned. Playback
            // fields inherited from AnimatingTileMap are copied by assignment, including the
            // current frame, last update time, pause state and direction, so the clone continues
            // from the same point in the animation as the source.
            AnimatingAEComposition pAnimAEComp_Clone = new AnimatingAEComposition();
            
            Boolean _bIsUsingClipRect = this.bIsUsingClipRect;
            Boolean _bClipRectIsRelative = this.bClipRectIsRelative;
            // A composition whose file gave no clip has no clip rectangles to copy.
            PhantomRect _clipRect = clipRect != null ? clipRect.Clone() : null;
            PhantomRect _relativeClipRect = relativeClipRect != null ? relativeClipRect.Clone() : null;
            Single _fScreenWidth = this.fScreenWidth;
            Single _fScreenHeight = this.fScreenHeight;
            PhantomPoint _centerPoint = centerPoint.Clone();
            
            PhantomAfterEffectsLayer[] _layers = null;
            
            // Null layer entries stay null in the copy, which keeps indices aligned with the
            // source so that layer and replacement IDs still refer to the same layer.
            if ( layers != null )
            {
                _layers = new PhantomAfterEffectsLayer[layers.Length];
                
                for (int i = 0 ; i < layers.Length ; i++)
                {
                    _layers[i] = null;
                    
                    if ( layers[i] != null )
                        _layers[i] = layers[i].Clone();
                }
            }
            
            pAnimAEComp_Clone.SetAllAECompDataManually( _layers, _bIsUsingClipRect, _bClipRectIsRelative, _clipRect, _relativeClipRect, _fScreenWidth, _fScreenHeight, _centerPoint);
            
            // The tile map fields below are assigned, not cloned, so if they are reference types
            // both compositions refer to the same objects.
            pAnimAEComp_Clone.staticFrame = this.staticFrame;
            pAnimAEComp_Clone.startFrame = this.startFrame;
            pAnimAEComp_Clone.endFrame = this.endFrame;
            pAnimAEComp_Clone.holdFrame = this.holdFrame;
            pAnimAEComp_Clone.loopBackToFrame = this.loopBackToFrame;
            pAnimAEComp_Clone.bLoops = this.bLoops;
            pAnimAEComp_Clone.pingPong = this.pingPong;
            
            pAnimAEComp_Clone.fps = this.fps;
            
            pAnimAEComp_Clone.staticSymbolTileMap = this.staticSymbolTileMap;
            pAnimAEComp_Clone.animationTileMap = this.animationTileMap;
            
            pAnimAEComp_Clone.isAnimating = this.isAnimating;
            pAnimAEComp_Clone.lastUpdateTime = this.lastUpdateTime;
            pAnimAEComp_Clone.loopDelay = this.loopDelay;
            pAnimAEComp_Clone.currentFrame = this.currentFrame;
            
            pAnimAEComp_Clone.bPaused = this.bPaused;
            pAnimAEComp_Clone.pausedStartTime = this.pausedStartTime;
            pAnimAEComp_Clone.bIsAnimatingForward = this.bIsAnimatingForward;
            
            pAnimAEComp_Clone.bAnimateAttachedLayersSimultaneously = bAnimateAttachedLayersSimultaneously;
            
            // Pool management
            foreach (Int32 key in assetPools_ReplacementPoolsByLayerIndex.Keys)
                pAnimAEComp_Clone.SetReplacementPool(key, assetPools_ReplacementPoolsByLayerIndex[key]);
            
            // Active replacement sprites and the owning pool are not copied. The clone needs its
            // own InitReplacements call to get sprites, and CloneAsset sets the owning pool.
            return pAnimAEComp_Clone;
		}
		
        // ==========================================================
        public void SetRelativeClipRect(Boolean newValue)
        {
            // Only switches between the fixed and the relative rectangle and does not turn
            // clipping on. Relative mode reads relativeClipRect.w and .h in Draw, so that
            // rectangle has to exist whenever clipping is on in relative mode.
            bClipRectIsRelative = newValue;
        }
        
        // ==========================================================
        public void CreateRelativeClipRect(PhantomRect rect)
        {
            // Turns clipping on in relative mode. Only the width and height of the given rectangle
            // matter, because Draw centres it on the draw position on each call.
            relativeClipRect = rect;
            bClipRectIsRelative = true;
            bIsUsingClipRect = true;
        }

        // ==========================================================
        public override void StartAnimating()
        {
            // Resets each layer's played state before starting so that layers can play again.
            // Layer animations start here only when bAnimateAttachedLayersSimultaneously is set.
            if (layers != null)
            {
                for (int i = 0; i < layers.Length; i++)
                {
                    if ( layers[i] != null )
                    {
                        layers[i].ResetHasAnimated();
                        
                        if ( bAnimateAttachedLayersSimultaneously )
                            layers[i].StartAnimating();
                    }
                }
            }
            
            foreach (HydraSprite hydraSprite in sprites_ActiveReplacements)
                hydraSprite.Start();
            
            // Restarts timing from now. The frame jumps to GetStartFrame when bIsAnimatingForward
            // is true and to GetEndFrame when it is false.
            isAnimating = true;
            lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
            
            if (bIsAnimatingForward)
                currentFrame = GetStartFrame();
            else
                currentFrame = GetEndFrame();
        }

        // ==========================================================
        public override void StopAnimating()
        {
            // Mirrors StartAnimating: layers are reset and, only in simultaneous mode, stopped;
            // replacement sprites are stopped; then the base implementation runs.
            int i = 0;
            
            if (layers != null)
            {
                for (i = 0; i < layers.Length; i++)
                {
                    if ( layers[i] != null )
                    {
                        layers[i].ResetHasAnimated();
                        
                        if ( bAnimateAttachedLayersSimultaneously )
                            layers[i].StopAnimating();
                    }
                }
            }
            
            foreach (HydraSprite hydraSprite in sprites_ActiveReplacements)
                hydraSprite.Stop();
            
            base.StopAnimating();
        }

        // ==========================================================
        public override void Update()
        {
            // The base update runs first, so each layer receives the frame after the base class
            // has updated it, and all layers get the same frame within one call.
            base.Update();

            if (layers != null)
            {
                for (int i = 0; i < layers.Length; i++)
                {
                    if ( layers[i] != null )
                        layers[i].Update(GetCurrentFrame());
                }
            }
        }

        // ==========================================================
        public override void DrawMid(Single xMid, Single yMid, int frame, PhantomRect rectModifier, RenderTransform transform)
        {
            // The frame and rectModifier arguments are ignored; layers always draw at
            // GetCurrentFrame.
            Draw(xMid, yMid, transform);
        }
        
        // ==========================================================
        public void Draw()
        {
            // Draws centred at (0.5, 0.5) with no transform, which in relative clip mode gives an
            // unscaled clip.
            Draw(0.5f, 0.5f, null);
        }
        
        // ==========================================================
        public void Draw(RenderTransform transform)
        {
            Draw(0.5f, 0.5f, transform);
        }

        // ==========================================================
        public void Draw(Single xMid, Single yMid, RenderTransform transform)
        {
            // A clip pushed at the start is popped at the end under the same bIsUsingClipRect
            // test, so the clip stack stays balanced as long as no layer draw throws.
            int i;
            
            if (bIsUsingClipRect)
            {
                if (bClipRectIsRelative)
                {
                    // A relative clip is centred on the draw position and scaled by the transform;
                    // without one (the parameterless Draw passes null) it draws unscaled.
                    if (transform == null)
                        transform = new RenderTransform();
                    // Example: relativeClipRect sized 0.5 × 0.25, with globalScale 2 and xScale
                    // and yScale 1, drawn at (0.5, 0.5), gives a 1.0 × 0.5 rectangle built around
                    // (0.5, 0.5).
                    PhantomRect r1 = PhantomUtil.CreateRectFromCenterCoord(xMid, yMid,
                                                                         relativeClipRect.w * transform.globalScale * transform.xScale, 
                                                                         relativeClipRect.h * transform.globalScale * transform.yScale);
                    
                    DrawUtils.AddClipRect(r1);
                }
                else
                {
                    // The fixed rectangle read from the file ignores both the draw position and
                    // the transform.
                    DrawUtils.AddClipRect(clipRect);    
                }
            }

            // We need everything to be anchored by the center point.
            xMid -= 0.5f;
            // Layer positions are offsets from the composition's centre, so a draw at (0.5, 0.5)
            // becomes an offset of (0, 0), and a draw at (0.7, 0.5) shifts every layer by 0.2 on
            // x.
            yMid -= 0.5f;

            if (layers != null)
            {
                // Every non-null layer draws at the same frame, in array order, with centerPoint
                // as its anchor.
                for (i = 0; i < layers.Length; i++)
                {
                    if ( layers[i] != null )
                        layers[i].Draw(xMid, yMid, GetCurrentFrame(), centerPoint, transform);
                }
            }
            
            if (bIsUsingClipRect)
                DrawUtils.RemoveLastClipRectAdded();
        }

        // ==========================================================
        public override void FlipPlayback()
        {
            // Flips the composition's own direction first and then each layer's, so layers that
            // run their own animation follow the same direction.
            base.FlipPlayback();

            if (layers != null)
            {
                for (int i = 0; i < layers.Length; i++)
                {
                    if ( layers[i] != null )
                        layers[i].FlipPlayback();
                }
            }
        }
        
        /// <summary>
        /// Sizes the layer array before the main parse, reading the XML up to twice. The first pass
        /// takes numLayers (or size when numLayers is absent) and frameCount from Composition; when
        /// no layer count is given, it counts Layer and Tilemap elements that have attributes.
        /// Every layer starts with frameCount frames. If frameCount was missing, a second pass
        /// gives each layer its own size attribute or the number of Frame elements that follow it.
        /// Null input leaves layers untouched.
        /// </summary>
        private void SetupNumberOfLayersAndFrames( TextAsset xmlString )
        {
            int _index = 0;

            int _currLayerIndex = -1;
            Boolean layersSet = false;
            Boolean framesSet = false;
            int _frameCount = 0;

            if (xmlString != null)
            {
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(xmlString.bytes);
                XmlReader reader = XmlReader.Create(memoryStream);

                while(reader.Read())
                {
                    // Only elements that carry attributes are examined, here and in the main
                    // parse, so a bare <Layer/> or <Frame/> is neither counted nor loaded.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.HasAttributes)
                        {
                            if (reader.Name == "Composition")
                            {
                                layersSet = false;
                                
                                if (reader.GetAttribute("numLayers") != null)
                                {
                                    _numOfLayers = Convert.ToInt32(reader.GetAttribute("numLayers"));
                                    layersSet = true;
                                }
                                if (reader.GetAttribute("frameCount") != null)
                                {
                                    _frameCount = Convert.ToInt32(reader.GetAttribute("frameCount"));
                                    framesSet = true;
                                }
                                
                                // size is used for the layer count only when numLayers is absent;
                                // for example, size="3" with no numLayers gives three layers.
                                if (layersSet == false && reader.GetAttribute("size") != null)
                                {
                                    _numOfLayers = Convert.ToInt32(reader.GetAttribute("size"));
                                    layersSet = true;
                                }
                            }
                            else if (layersSet == false)
                            {
                                // Counting runs whenever no layer count has been read from a
                                // Composition element. For example, three Layer or Tilemap
                                // elements with attributes raise _numOfLayers from 0 to 3.
                                if (reader.Name == "Layer" || reader.Name == "Tilemap")
                                {
                                    _numOfLayers++;
                                }
                            }
                        }
                    }
                }
                
                reader.Close();
                memoryStream.Close();

                // Every layer first gets the composition-wide frameCount, which stays 0 when the
                // attribute was absent.
                _numOfFrames = new int[_numOfLayers];

                for (_index = 0; _index < _numOfLayers; _index++)
                {
                    _numOfFrames[_index] = _frameCount;
                }

                // Without frameCount, per-layer counts come from a second pass. framesSet is
                // reused there to mean that the current layer had a size attribute.
                if (framesSet == false)
                {
                    memoryStream = new System.IO.MemoryStream(xmlString.bytes);
                    reader = XmlReader.Create(memoryStream);
                    
                    while(reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.HasAttributes)
                            {
                                if (reader.Name == "Layer" || reader.Name == "Tilemap")
                                {
                                    // Each Layer or Tilemap with attributes moves to the next slot
                                    // in document order. Its size attribute fixes the count;
                                    // otherwise the Frame elements after it are counted, so a
                                    // layer followed by 24 Frame elements gets 24.
                                    _currLayerIndex++;
                                    framesSet = false;
                                    
                                    if (reader.GetAttribute("size") != null)
                                    {
                                        _numOfFrames[_currLayerIndex] = Convert.ToInt32(reader.GetAttribute("size"));
                                        framesSet = true;
                                    }
                                }
                                else if (framesSet == false)
                                {
                                    if (reader.Name == "Frame")
                                    {
                                        _numOfFrames[_currLayerIndex]++;
                                    }
                                }
                            }
                        }
                    }
                    
                    reader.Close();
                    memoryStream.Close();
                }

                // Fresh layers replace any previous array, each with room for its frame count, so
                // the main parse can store frames by index.
                layers = new PhantomAfterEffectsLayer[_numOfLayers];
                for (_index = 0; _index < layers.Length; _index++)
                {
                    layers[_index] = new PhantomAfterEffectsLayer();
                    layers[_index].CreateNewFrames(_numOfFrames[_index]);
                }
            }
        }
        
        /// <summary>
        /// Loads with no resource prefix.
        /// </summary>
        public void LoadFromFile(PhantomAssetBundle assetBundle, String filePath)
        {
            LoadFromFile(assetBundle, filePath, String.Empty);
        }

        /// <summary>
        /// Loads the composition from an XML TextAsset in the bundle: it sizes the layers, then
        /// parses the elements in document order. The Composition element has to come before
        /// layers, tile maps and clips, because their sizes are divided by the fScreenWidth and
        /// fScreenHeight read from it. A null asset leaves the composition unchanged.
        /// </summary>
        public void LoadFromFile(PhantomAssetBundle assetBundle, String filePath, String resourcePrefix)
        {
            PhantomAfterEffectsFrameInfo previousFrame = null;
            PhantomAfterEffectsFrameInfo info;

            int currLayerIntArray1 = -1;
            int currFrameIntArray1 = -1;
            int _currFrameNum = -1;
            int _startFrame = 0;
            
            TextAsset xmlString = (TextAsset) assetBundle.Load(filePath, typeof(TextAsset), resourcePrefix);

            SetupNumberOfLayersAndFrames(xmlString);
            
           if (xmlString != null)
            {
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(xmlString.bytes);
                XmlReader reader = XmlReader.Create(memoryStream);

                while(reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.HasAttributes)
                        {
                            if (reader.Name == "Composition")
                            {
                                fScreenWidth = (float)Convert.ToDouble(reader.GetAttribute("width"), CultureInfo.InvariantCulture);
                                fScreenHeight = (float)Convert.ToDouble(reader.GetAttribute("height"), CultureInfo.InvariantCulture);
                                fps = (float)Convert.ToDouble(reader.GetAttribute("fps"), CultureInfo.InvariantCulture);

                                // A new Composition restarts slot numbering, so the next Layer or
                                // Tilemap without a layer attribute goes into slot 0.
                                currLayerIntArray1 = -1;
                            }
                            else if (reader.Name == "Layer")
                            {
                                string str_name = reader.GetAttribute("name");
                                // An explicit layer attribute picks the slot directly and leaves
                                // the frame counter as it is. Without it, the next slot is used
                                // and frame numbering restarts.
                                if (reader.GetAttribute("layer") != null)
                                    currLayerIntArray1 = Convert.ToInt32(reader.GetAttribute("layer"));
                                else
                                {
                                    currLayerIntArray1++;
                                    currFrameIntArray1 = -1;
                                }
                                
                                // Layer size is stored as a fraction of the composition; for
                                // example, a 480-pixel-wide layer in a 1920-wide composition gets
                                // 0.25.
                                float layerWidth = (float)Convert.ToDouble(reader.GetAttribute("width"), CultureInfo.InvariantCulture);
                                float layerHeight = (float)Convert.ToDouble(reader.GetAttribute("height"), CultureInfo.InvariantCulture);

                                layers[currLayerIntArray1].SetAsTexture(layerWidth/fScreenWidth, layerHeight/fScreenHeight, assetBundle, str_name);

                                if (reader.GetAttribute("blendingMode") != null)
                                {
                                    layers[currLayerIntArray1].SetBlendingMode( Convert.ToInt32(reader.GetAttribute("blendingMode")) );    
                                }

                                // maskVertices gives the layer an anchor clip built from the
                                // bounding box of exactly four points; any other point count
                                // leaves the layer without one.
                                if (reader.GetAttribute("maskVertices") != null)
                                {
                                    SetupLayerAnchorMask(layers[currLayerIntArray1], reader.GetAttribute("maskVertices"));
                                }
                            }
                            else if (reader.Name == "Frame")
                            {
                                // A frame attribute stores the frame relative to the first
                                // numbered frame of the layer, so frames 10, 11 and 12 go to
                                // indices 0, 1 and 2. Frames without the attribute take the next
                                // index.
                                if (reader.GetAttribute("frame") != null)
                                {
                                    _currFrameNum = Convert.ToInt32(reader.GetAttribute("frame"));

                                    if (currFrameIntArray1 == -1)
                                        _startFrame = _currFrameNum;
                                    
                                    currFrameIntArray1 = _currFrameNum - _startFrame;
                                }
                                else
                                    currFrameIntArray1++;
                                
                                // float.Parse throws on a missing attribute, so every Frame needs
                                // all six values. The Convert calls elsewhere instead read a
                                // missing attribute as zero.
                                info = new PhantomAfterEffectsFrameInfo(float.Parse(reader.GetAttribute("xPos"), CultureInfo.InvariantCulture),
                                                   float.Parse(reader.GetAttribute("yPos"), CultureInfo.InvariantCulture),
                                                   float.Parse(reader.GetAttribute("xScale"), CultureInfo.InvariantCulture),
                                                   float.Parse(reader.GetAttribute("yScale"), CultureInfo.InvariantCulture),
                                                   float.Parse(reader.GetAttribute("rotation"), CultureInfo.InvariantCulture),
                                                   float.Parse(reader.GetAttribute("opacity"), CultureInfo.InvariantCulture));
                                
                                // Consecutive identical frames share one info object. Index 0
                                // always keeps its own object, so a layer's first frame never
                                // reuses the last frame of the layer before it.
                                if (currFrameIntArray1 != 0 && info.IsIdentical(previousFrame))
                                {
                                    info = previousFrame;
                                }

                                layers[currLayerIntArray1].AddFrame(currFrameIntArray1, info);

                                previousFrame = info;
                            }
                            else if (reader.NodeType == XmlNodeType.Element && reader.Name == "Tilemap")
                            {
                                // Tile maps use the same slot rules as Layer elements.
                                if (reader.GetAttribute("layer") != null)
                                    currLayerIntArray1 = Convert.ToInt32(reader.GetAttribute("layer"));
                                else
                                {
                                    currLayerIntArray1++;
                                    currFrameIntArray1 = -1;
                                }
                                
                                String str_name = reader.GetAttribute("name");
                                Int32 int_tileWidth = Convert.ToInt32(reader.GetAttribute("tileWidth"));
                                Int32 int_tileHeight = Convert.ToInt32(reader.GetAttribute("tileHeight"));
                                Single int_drawWidth = (Single)Convert.ToDouble(reader.GetAttribute("drawWidth"), CultureInfo.InvariantCulture) / fScreenWidth;
                                Single int_drawHeight = (Single)Convert.ToDouble(reader.GetAttribute("drawHeight"), CultureInfo.InvariantCulture) / fScreenHeight;
                                Single int_textureWidth = (Single)Convert.ToDouble(reader.GetAttribute("textureWidth"), CultureInfo.InvariantCulture);
                                Single int_textureHeight = (Single)Convert.ToDouble(reader.GetAttribute("textureHeight"), CultureInfo.InvariantCulture);
                                Int32 int_imageCount = Convert.ToInt32(reader.GetAttribute("imageCount"));
                                Int32 int_columns = Convert.ToInt32(reader.GetAttribute("columns"));
                                Int32 int_rows = Convert.ToInt32(reader.GetAttribute("rows"));
                                Int32 int_border = Convert.ToInt32(reader.GetAttribute("border"));
                                Int32 int_startFrame = Convert.ToInt32(reader.GetAttribute("startFrame"));
                                Int32 int_endFrame = Convert.ToInt32(reader.GetAttribute("endFrame"));
                                // Convert.ToBoolean accepts "true" or "false" in any letter case
                                // and returns false for a missing attribute.
                                Boolean bool_loops = Convert.ToBoolean(reader.GetAttribute("loops"));
                                Boolean bool_hold = Convert.ToBoolean(reader.GetAttribute("hold"));

                                layers[currLayerIntArray1].SetAsTilemap(assetBundle, str_name, fScreenWidth, fScreenHeight, int_tileWidth, int_tileHeight, int_drawWidth, int_drawHeight, int_textureWidth, int_textureHeight, int_imageCount, int_columns, int_rows, int_border, int_startFrame, int_endFrame, bool_loops, fps, bool_hold);
                            }
                            else if (reader.NodeType == XmlNodeType.Element && reader.Name == "ClipRect")
                            {
                                // Width and height are divided by the composition size, and the
                                // position is moved back by half of each so the rectangle starts
                                // at its corner. For example, width 960 in a 1920-wide composition
                                // gives 0.5, and an xPos of 0.5 becomes 0.25. The same values fill
                                // both clipRect and relativeClipRect.
                                bIsUsingClipRect = true;
                                
                                float width = (float)Convert.ToDouble(reader.GetAttribute("width"), CultureInfo.InvariantCulture);
                                float height = (float)Convert.ToDouble(reader.GetAttribute("height"), CultureInfo.InvariantCulture);
                                float xPos = (float)Convert.ToDouble(reader.GetAttribute("xPos"), CultureInfo.InvariantCulture);
                                float yPos = (float)Convert.ToDouble(reader.GetAttribute("yPos"), CultureInfo.InvariantCulture);

                                width /= fScreenWidth;
                                height /= fScreenHeight;
                                xPos -= (width / 2.0f);
                                yPos -= (height / 2.0f);
                                
                                clipRect = new PhantomRect(xPos, yPos, width, height);
                                relativeClipRect = new PhantomRect(xPos, yPos, width, height);
                            }
                        }
                    }
                }
                reader.Close();
                memoryStream.Close();
                
                // Setup playback information for animation.
                if (layers.Length > 0)
                    SetPlaybackInfo(0, layers[0].GetFrameCount() - 1, fps, false, 0, 0, 0);

                // The playback range set just above runs from 0 to the last index of layer 0's
                // frames, so 30 frames give 0 to 29. Layers are finalized only after every frame
                // has been added.
                FinalizeLayers();

                // The XML asset is unloaded once parsed, and the log line reports the first
                // layer's frame count from _numOfFrames[0].
                Resources.UnloadAsset(xmlString);
                Debug.Log(String.Format("Done Loading Asset[{0}], LayerCount[{1}], FrameCount[{2}]",filePath,layers.Length,_numOfFrames[0]));
            }
        }
        
        /// <summary>
        /// Calls the Finalize function on all layers after frame data has finished being added. 
        /// </summary>
        private void FinalizeLayers()
        {
            // Runs on every entry; all of them were created by SetupNumberOfLayersAndFrames, so
            // none is null after a load.
            for (int i = 0 ; i < layers.Length ; i++)
                layers[i].CleanFrameInfo();
        }
        
        /// <summary>
        /// Builds an anchor clip mask from four given points.
        /// </summary>
        private void SetupLayerAnchorMask(PhantomAfterEffectsLayer pLayer, String str_MaskVertices)
        {
            // A null or empty string leaves the layer without an anchor clip.
            if ((str_MaskVertices == null) || str_MaskVertices == String.Empty)
                return;
            
            List<PhantomPoint> listVertices = GetListOfMaskVerticePoints(str_MaskVertices, fScreenWidth, fScreenHeight);

            if (listVertices.Count == 4)
            {
                // The anchor clip is the axis-aligned bounding box of the four normalised points.
                // For example, (0.1,0.2), (0.5,0.2), (0.5,0.6) and (0.1,0.6) give a rectangle at
                // (0.1, 0.2) sized 0.4 × 0.4.
                Single minXPos = Mathf.Min(new float[]{listVertices[0].x, listVertices[1].x, listVertices[2].x, listVertices[3].x});
                Single minYPos = Mathf.Min(new float[]{listVertices[0].y, listVertices[1].y, listVertices[2].y, listVertices[3].y});
                Single maxXPos = Mathf.Max(new float[]{listVertices[0].x, listVertices[1].x, listVertices[2].x, listVertices[3].x});
                Single maxYPos = Mathf.Max(new float[]{listVertices[0].y, listVertices[1].y, listVertices[2].y, listVertices[3].y});
    
                PhantomPoint _topLeftPoint = new PhantomPoint(minXPos, minYPos);
                PhantomPoint _bottomRightPoint = new PhantomPoint(maxXPos, maxYPos);
    
                Single width = _bottomRightPoint.x - _topLeftPoint.x;
                Single height = _bottomRightPoint.y - _topLeftPoint.y;
                
                PhantomRect _clipRect = new PhantomRect(_topLeftPoint.x, _topLeftPoint.y, width, height);
  
                pLayer.SetAnchorClipRect(_clipRect);
            }
        }
        
        /// <summary>
        /// Converts a string of mask vertices values pulled from a layer node in the AE Comp xml file 
        /// into a List<> of String[].
        /// </summary>
        private List<String[]> GetListOfMaskVertices(String maskVerticesString)
        {
            int _index = 0;
            String str_Item = String.Empty;

            // Items are split on single spaces, then brackets and one trailing comma are stripped
            // before the split on commas, so "[10,20]," becomes "10,20" and then ["10", "20"].
            String [] strArrayItems = maskVerticesString.Split(' ');

            List<String[]> listOfMaskVertices = new List<String[]>();

            for (_index = 0 ; _index < strArrayItems.Length ; _index++)
            {
                str_Item = strArrayItems[_index];
                str_Item = str_Item.Replace("[", String.Empty);
                str_Item = str_Item.Replace("]", String.Empty);
                str_Item = str_Item.Replace("[", String.Empty);
                str_Item = str_Item.Replace("]", String.Empty);
                
                if (str_Item[str_Item.Length-1] == ',')
                    str_Item = str_Item.Substring(0, str_Item.Length-1);

                listOfMaskVertices.Add(str_Item.Split(','));
            }

            return listOfMaskVertices;
        }

        /// <summary>
        /// Converts a string of mask vertices values pulled from a layer node in the AE Comp xml file 
        /// into a List<> of PhantomPoints, containing the vertice coordinate in the composition
        /// space (Fit 16:9). NOTE: This also normalizes the coordinates
        /// </summary>
        private List<PhantomPoint> GetListOfMaskVerticePoints(String maskVerticesString, float width, float height)
        {
            // An empty string yields no points, which makes SetupLayerAnchorMask skip the mask.
            if (maskVerticesString == String.Empty)
                return new List<PhantomPoint>();
                
            List<String[]> listOfMaskVerticeStrings = GetListOfMaskVertices(maskVerticesString);

            List<PhantomPoint> listOfMaskPoints = new List<PhantomPoint>();

            // Each item's first two values become a point divided by the composition size, so
            // (960, 540) in a 1920 × 1080 composition gives (0.5, 0.5); any further values in an
            // item are ignored.
            foreach (String[] strArray in listOfMaskVerticeStrings)
            {
                float coordX = (float)Convert.ToDouble(strArray[0], CultureInfo.InvariantCulture);
                float coordY = (float)Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture);

                listOfMaskPoints.Add(new PhantomPoint(coordX/width, coordY/height));
            }

            return listOfMaskPoints;
        }

        /// <summary>
        /// === FULL JSON VERSION ===
        /// This version requires the locations of all layer's texture in a PhantomJSONData object.
        /// </summary>
        public void LoadFromFile(PhantomAssetBundle assetBundle, String filePath, String resourcePrefix, PhantomJSONData jsonData, Int32 screenWidth, Int32 screenHeight)
        {
            // Same parse as the XML-only LoadFromFile, except that layer textures and tile map
            // layout are looked up by name in jsonData with the given screen size instead of being
            // read from element attributes. This version writes no log line.
            PhantomAfterEffectsFrameInfo previousFrame = null;
            PhantomAfterEffectsFrameInfo info;

            int currLayerIntArray1 = -1;
            int currFrameIntArray1 = -1;
            int _currFrameNum = -1;
            int _startFrame = 0;
            
            TextAsset xmlString = (TextAsset) assetBundle.Load(filePath, typeof(TextAsset), resourcePrefix);

            SetupNumberOfLayersAndFrames(xmlString);

            if (xmlString != null)
            {
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(xmlString.bytes);
                XmlReader reader = XmlReader.Create(memoryStream);

                while(reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.HasAttributes)
                        {
                            if (reader.Name == "Composition")
                            {
                                fScreenWidth = (float)Convert.ToDouble(reader.GetAttribute("width"), CultureInfo.InvariantCulture);
                                fScreenHeight = (float)Convert.ToDouble(reader.GetAttribute("height"), CultureInfo.InvariantCulture);
                                fps = (float)Convert.ToDouble(reader.GetAttribute("fps"), CultureInfo.InvariantCulture);

                                currLayerIntArray1 = -1;
                            }
                            else if (reader.Name == "Layer")
                            {
                                string str_name = reader.GetAttribute("name");
                                if (reader.GetAttribute("layer") != null)
                                    currLayerIntArray1 = Convert.ToInt32(reader.GetAttribute("layer"));
                                else
                                {
                                    currLayerIntArray1++;
                                    currFrameIntArray1 = -1;
                                }
                                
                                // The texture is set first. Draw size is applied afterwards
                                // through SetDrawWidthAndHeight, as a fraction of the composition.
                                layers[currLayerIntArray1].SetAsTexture(jsonData, str_name, screenWidth, screenHeight);

                                if (reader.GetAttribute("blendingMode") != null)
                                {
                                    layers[currLayerIntArray1].SetBlendingMode( Convert.ToInt32(reader.GetAttribute("blendingMode")) );    
                                }
                                
                                if (reader.GetAttribute("maskVertices") != null)
                                    SetupLayerAnchorMask(layers[currLayerIntArray1], reader.GetAttribute("maskVertices"));

                                Single drawWidth = (float)Convert.ToDouble(reader.GetAttribute("width"), CultureInfo.InvariantCulture);
                                Single drawHeight = (float)Convert.ToDouble(reader.GetAttribute("height"), CultureInfo.InvariantCulture);

                                layers[currLayerIntArray1].SetDrawWidthAndHeight(drawWidth/fScreenWidth, drawHeight/fScreenHeight);
                            }
                            else if (reader.Name == "Frame")
                            {
                                if (reader.GetAttribute("frame") != null)
                                {
                                    _currFrameNum = Convert.ToInt32(reader.GetAttribute("frame"));

                                    if (currFrameIntArray1 == -1)
                                        _startFrame = _currFrameNum;
                                    
                                    currFrameIntArray1 = _currFrameNum - _startFrame;
                                }
                                else
                                    currFrameIntArray1++;
                                
                                info = new PhantomAfterEffectsFrameInfo(float.Parse(reader.GetAttribute("xPos"), CultureInfo.InvariantCulture),
                                                   float.Parse(reader.GetAttribute("yPos"), CultureInfo.InvariantCulture),
                                                   float.Parse(reader.GetAttribute("xScale"), CultureInfo.InvariantCulture),
                                                   float.Parse(reader.GetAttribute("yScale"), CultureInfo.InvariantCulture),
                                                   float.Parse(reader.GetAttribute("rotation"), CultureInfo.InvariantCulture),
                                                   float.Parse(reader.GetAttribute("opacity"), CultureInfo.InvariantCulture) );
                                
                                if (currFrameIntArray1 != 0 && info.IsIdentical(previousFrame))
                                {
                                    info = previousFrame;
                                }

                                layers[currLayerIntArray1].AddFrame(currFrameIntArray1, info);

                                previousFrame = info;
                            }
                            else if (reader.NodeType == XmlNodeType.Element && reader.Name == "Tilemap")
                            {
                                if (reader.GetAttribute("layer") != null)
                                    currLayerIntArray1 = Convert.ToInt32(reader.GetAttribute("layer"));
                                else
                                {
                                    currLayerIntArray1++;
                                    currFrameIntArray1 = -1;
                                }
                                
                                String str_name = reader.GetAttribute("name");
                                Single int_drawWidth = (Single)Convert.ToDouble(reader.GetAttribute("drawWidth"), CultureInfo.InvariantCulture) / fScreenWidth;
                                Single int_drawHeight = (Single)Convert.ToDouble(reader.GetAttribute("drawHeight"), CultureInfo.InvariantCulture) / fScreenHeight;
                                Boolean bool_loops = Convert.ToBoolean(reader.GetAttribute("loops"));
                                Boolean bool_hold = Convert.ToBoolean(reader.GetAttribute("hold"));
                                                              
                                // Only draw size, loops and hold come from the element; the rest
                                // of the tile map setup takes its data from jsonData by name.
                                layers[currLayerIntArray1].SetAsTilemap(jsonData, str_name, screenWidth, screenHeight, int_drawWidth, int_drawHeight, bool_loops, fps, bool_hold);
                            }
                            else if (reader.NodeType == XmlNodeType.Element && reader.Name == "ClipRect")
                            {
                                bIsUsingClipRect = true;
                                
                                float width = (float)Convert.ToDouble(reader.GetAttribute("width"), CultureInfo.InvariantCulture);
                                float height = (float)Convert.ToDouble(reader.GetAttribute("height"), CultureInfo.InvariantCulture);
                                float xPos = (float)Convert.ToDouble(reader.GetAttribute("xPos"), CultureInfo.InvariantCulture);
                                float yPos = (float)Convert.ToDouble(reader.GetAttribute("yPos"), CultureInfo.InvariantCulture);

                                width /= fScreenWidth;
                                height /= fScreenHeight;
                                xPos -= (width / 2.0f);
                                yPos -= (height / 2.0f);
                                
                                clipRect = new PhantomRect(xPos, yPos, width, height);
                                relativeClipRect = new PhantomRect(xPos, yPos, width, height);
                            }
                        }
                    }
                }
                reader.Close();
                memoryStream.Close();
                
                // Setup playback information for animation.
                if (layers.Length > 0)
                    SetPlaybackInfo(0, layers[0].GetFrameCount() - 1, fps, false, 0, 0, 0);
                
                // Finalized only after all frames are in, as in the other LoadFromFile.
                FinalizeLayers();
                
                Resources.UnloadAsset(xmlString);
            }
        }
		
		// ==========================================================
		public void ReplaceLayerWithPhantomSprite(Int32 iReplacementID, PhantomSprite pSprite_Replacement)
		{
			// An invalid ID or a null layer is only logged, not thrown, and the composition stays
			// unchanged.
			if ((layers != null) && (iReplacementID > -1) && iReplacementID < layers.Length && (layers[iReplacementID] != null))
			{
				layers[iReplacementID].SetReplacementSprite(pSprite_Replacement);
			}
			else
			{
				 Debug.Log("=== AnimatingAEComposition ReplaceLayerWithPhantomSprite Error: " + 
		                    iReplacementID.ToString() + " is not a valid Layer ID. ===");
			}
		}
        
        // ==========================================================
        public void SetReplacementPool(Int32 iReplacementID, AssetPool pPool)
        {
            // Error checking.
            if (assetPools_ReplacementPoolsByLayerIndex.ContainsKey(iReplacementID))
            {
                // Each layer index accepts only one pool. No member here removes entries, so a
                // second registration for the same index always throws.
                throw new Exception("Already have a replacement pool for that layer.");
            }
            
            assetPools_ReplacementPoolsByLayerIndex.Add(iReplacementID, pPool);
        }
        
        // ==========================================================
        public void InitReplacements()
        {
            // If this Computation has replacement pools set, populate the sprites_ActiveReplacements using those pools.
            HydraSprite hydraSprite = null;
            
            foreach (Int32 key in assetPools_ReplacementPoolsByLayerIndex.Keys)
            {
                // Takes one available asset from each pool and wraps it in a sprite. layers[key]
                // is used without checks, so layers must already be loaded and every key must be a
                // valid layer index. Each further call adds more sprites to the active list.
                hydraSprite = PhantomSpriteFactory.CreateSpriteFromIAsset(assetPools_ReplacementPoolsByLayerIndex[key].GetAvailableAsset(), default(PhantomPoint), 1f);
                sprites_ActiveReplacements.Add(hydraSprite);
                layers[key].SetReplacementHydraSprite(hydraSprite);
            }
        }
        
        // ==========================================================
        public void ReplaceLayer(Int32 iReplacementID, HydraSprite pSprite)
        {
            if ((iReplacementID > -1) && iReplacementID < layers.Length)
            {
                // Shows the given sprite in place of the layer. Indices are range-checked, but the
                // layers array and entries are used as they are.
                layers[iReplacementID].SetReplacementHydraSprite(pSprite);
            }
            else
            {
                // An out-of-range ID is reported through LogError, and the layer keeps whatever it
                // was showing.
                Debug.LogError("=== AEComp Layer Replacement Error: " + 
                               iReplacementID.ToString() + " is not a valid Replacement ID. ===");
            }
        }
		
		// ==========================================================
		public void SetLayerDisabled(Int32 iLayerID, Boolean disabled)
		{
			// An invalid ID or a null layer is only logged, and no layer changes.
			if (layers != null && iLayerID > -1 && iLayerID < layers.Length && (layers[iLayerID] != null))
			{
				layers[iLayerID].SetDisabled(disabled);
			}
			else
			{
				 Debug.Log("=== AnimatingAEComposition SetLayerDisabled Error: " + 
		                    iLayerID.ToString() + " is not a valid Layer ID. ===");
			}
		}
		
		// ==========================================================
		public PhantomPoint GetCenterPointOfGraphicOnLayer(Int32 nLayer, Single xPos, Single yPos, Int32 nFrame, RenderTransform tForm)
		{
			PhantomPoint pPoint = null;
			// There are no range or null checks, so nLayer must index a loaded layer. The layer
			// works out the point for the given frame, position and transform, anchored at the
			// composition's centerPoint.
			pPoint = layers[nLayer].GetCenterPointAtFrame(xPos, yPos, nFrame, tForm, centerPoint);
			
			return pPoint;
		}
		
		// ==========================================================
		public void SetColorForLayer(Int32 iLayerIndex, PhantomColor pColor)
		{
			if (layers != null && iLayerIndex > -1 && iLayerIndex < layers.Length && (layers[iLayerIndex] != null))
			{
				layers[iLayerIndex].SetColorForLayer(pColor);
			}
			else
			{
				 Debug.Log("=== AnimatingAEComposition SetColorForLayer Error: " + 
		                    iLayerIndex.ToString() + " is not a valid Layer ID. ===");
			}
		}
        
        // ==========================================================
        public void SetAttachedLayersToAnimateSimultaneously(Boolean bAnimateAttachedLayersSimultaneously)
        {
            // Takes effect at the next StartAnimating or StopAnimating call.
            this.bAnimateAttachedLayersSimultaneously = bAnimateAttachedLayersSimultaneously;
        }
		
		// ==========================================================
		public PhantomAfterEffectsLayer GetLayer(Int32 iLayerID)
		{
            // Logs and returns null for an invalid ID or a null entry, so callers need to check
            // the result.
            if (layers != null && iLayerID > -1 && iLayerID < layers.Length && (layers[iLayerID] != null))
			{
				return layers[iLayerID];
			}
			else
			{
				 Debug.Log("=== AnimatingAEComposition GetLayer Error: " + 
		                    iLayerID.ToString() + " is not a valid Layer ID. ===");
			}
			
			return null;
		}
        
        #region ** IAsset implementation
        
        // ==========================================================
        public IAsset CloneAsset(AssetPool pPool)
        {
            // The owning pool is recorded on the clone, which the pool hands out and takes back.
            AnimatingAEComposition pClone = this.Clone() as AnimatingAEComposition;
            pClone.assetPool_OwningPool = pPool;
            return pClone;
        }
        
        // ==========================================================
        public Boolean EqualsAsset(IAsset Other)
        {
            // Reference equality, so two clones of one composition never count as equal.
            return this == Other;
        }
        
        // ==========================================================
        public void ReleaseAsset()
        {
            // A composition not created by CloneAsset has no owner, so releasing it does nothing.
            if (assetPool_OwningPool != null)
            {
                assetPool_OwningPool.ReleaseAsset(this);
            }
        }
        
        /// <summary>
        /// Draws this AE Comp.  For now, just adapt our Draw function as it stands with a pivot point of 0.5.
        /// </summary>
        public void DrawAsset(float x, float y, RenderTransform pTransform = null)
        {
            // Passes the point straight to Draw, which treats it as the composition's centre.
            Draw(x, y, pTransform);
        }
        
        /// <summary>
        /// AE Comps have no X,Y.
        /// </summary>
        public void UpdateAsset(float x, float y)
        {
            // The position arguments are ignored; only the animation advances.
            Update();
        }
        
        /// <summary>
        /// Sets the composition's looping flag.
        /// </summary>
        /// <param name='bLoops'>
        /// Boolean indicating whether we should loop.
        /// </param>
        public void SetLoops(Boolean bLoops)
        {
            // Sets the inherited loop flag through SetLoopFlag.
            SetLoopFlag(bLoops);
        }
        
        /// <summary>
        /// Passthrough to GetAnimationDuration.
        /// </summary>
        public Single GetAssetDuration()
        {
            // Returns the inherited GetAnimationDuration value unchanged.
            return GetAnimationDuration();
        }
        #endregion
    }
}
