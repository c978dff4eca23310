/*
 * Keeps a newest-first list of named positions, each mapping axis index to coordinate, capped at
 * MaxMemorizePosition. Every change raises events (Inserted, Deleted, Renamed, Reseted, Changed)
 * so a view can mirror the list by index. ConfigurationString flattens the list into
 * semicolon-separated text and rebuilds it. Goto sends each stored coordinate to the device
 * registered for that axis. The constructor fixes the axis count, and initializeInterface must be
 * called per axis before Goto can move anything.
 */
using System;
using System.Collections.Generic;

namespace Pelrevan.XPS.AppletToolBox
{
    public class MemorizedPositionManager
    {
        /// <summary>
        /// Four decimal places, used when building PointStr.
        /// </summary>
        private const string STR_FORMAT_DOUBLE = "F4";
        private const int DEFAULT_MAX_MEMORIZE_POSITION = 5;
        private const int DEFAULT_MAX_AXES = 2;

        /// <summary>
        /// Changed fires after add, rename, move and remove. Loading through ConfigurationString
        /// raises only Reseted and Inserted.
        /// </summary>
        public event Handler1 Renamed;
        public event Handler4 Inserted;
        public event Handler2 Deleted;
        public event Handler3 Reseted;
        public event Handler3 Changed;

        /// <summary>
        /// Gets MemorizedPosition information of Trajectory Generator.
        /// </summary>
        public string ConfigurationString
        {
            get
            {
                // Each position takes maxAxes+1 slots: its name, then one value per axis. With 2
                // axes and 2 positions that gives 6 slots, such as "P1;1.5;2;P2;0;3". An axis
                // missing from the dictionary leaves a null slot, which Join writes as empty.
                var memorizedPositions = new string[memorizePositions.Count * (maxAxes+1)];

                for (int i = 0; i < memorizePositions.Count; i++)
                {
                    memorizedPositions[i*(maxAxes+1)] = memorizePositions[i].Name;
                    for (int j = 1; j < maxAxes + 1; j++)
                    {
                        if (memorizePositions[i].Positions.ContainsKey(j-1))
                        {
                            memorizedPositions[i * (maxAxes+1) + j] = memorizePositions[i].Positions[j-1].ToString();
                        }
                    }
                }

                return string.Join(";", memorizedPositions);
            }
            set
            {
                // The list is cleared and Reseted raised before the text is checked, so malformed
                // input leaves an empty list.
                memorizePositions.Clear();
                if (Reseted != null) Reseted();
                currentMemorizePositionsIndex = 0;

                string[] memorizedPositions = value.Split(';');

                // The element count must be a multiple of maxAxes+1. With 2 axes, 6 elements load
                // 2 positions, while 5 elements or an empty string load none.
                if (memorizedPositions.Length <= 0 || memorizedPositions.Length % (maxAxes+1) != 0)
                    return;

                // Groups are read from the last to the first, each inserted at 0, so the final
                // order matches the text. With 6 elements, i is 3 then 0.
                for (int i = memorizedPositions.Length - (maxAxes+1); i > -1; i = i - (maxAxes+1))
                {
                    var memorizePosition = new MemorizePosition(maxAxes)
                    {
                        Name = memorizedPositions[i],
                        Positions = new Dictionary<int, double>()
                    };
                    for (int j = 1; j < maxAxes + 1; j++)
                    {
                        // A non-numeric value throws here, leaving the positions loaded so far in
                        // place.
                        memorizePosition.Positions.Add(j-1, double.Parse(memorizedPositions[i+j]));
                    }

                    memorizePositions.Insert(0, memorizePosition);
                    // The naming counter follows the number loaded, so after loading 2 the next
                    // AddPosition name is "Position #3". Loading does not trim the list to
                    // MaxMemorizePosition.
                    currentMemorizePositionsIndex++;

                    if (Inserted != null) Inserted(0, memorizePosition);
                }


            }
        }

        private List<MemorizePosition> memorizePositions = new List<MemorizePosition>();

        /// <summary>
        /// Max number of Memorized Position.
        /// </summary>
        public int MaxMemorizePosition
        {
            get { return maxMemorizePosition; }
            set { maxMemorizePosition = value; }
        }
        private int maxMemorizePosition = 5;

        private int maxAxes = 2;

        /// <summary>
        /// MemorizedPositionManager constructor.
        /// </summary>
        public MemorizedPositionManager(int nbAxes)
        {
            maxAxes = nbAxes;
            // One device slot per axis. Slots stay null until initializeInterface fills them.
            m_Device =  new Pelrevan.XPS.AppletFormInterface.IMoveableDeviceInterface[maxAxes];
        }

        public void initializeInterface(int index, Pelrevan.XPS.AppletFormInterface.IMoveableDeviceInterface dev)
        {
            // An index of maxAxes or above is ignored, while a negative index throws.
            if (index < maxAxes)
            {
                m_Device[index] = dev;
            }
        }

        /// <summary>
        /// Add position.
        /// </summary>
        public MemorizePosition AddPosition(Dictionary<int, double> positions)
        {
            // The name comes from the running counter, not the list count, so numbers keep rising
            // after removals and evictions.
            var memorizePosition = new MemorizePosition(maxAxes)
            {
                Name = string.Format("Position #{0}", (currentMemorizePositionsIndex + 1)),
                Positions = positions
            };

            // When full, the oldest entry, the last one, is dropped first, and Deleted fires
            // before Inserted. With a cap of 5 and 5 entries, index 4 is removed and then the new
            // entry goes in at 0.
            if (memorizePositions.Count == maxMemorizePosition)
            {
                var index = memorizePositions.Count - 1;
                memorizePositions.RemoveAt(index);
                if (Deleted != null) Deleted(index);
            }

            memorizePositions.Insert(0, memorizePosition);
            currentMemorizePositionsIndex++;

            if (Inserted != null) Inserted(0, memorizePosition);
            if (Changed != null) Changed();
            return memorizePosition;
        }

        /// <summary>
        /// Rename the Memorized Position.
        /// </summary>
        public void Rename(int index, string newName)
        {
            // An index outside the list throws from List<T>.
            memorizePositions[index].Name = newName;
            if (Renamed != null) Renamed(index, newName);
            if (Changed != null) Changed();
        }

        /// <summary>
        /// Move to the Memorized Position.
        /// </summary>
        public void Goto(int index)
        {
            // Only keys below maxAxes that have a registered device are moved, one MoveAbsolute
            // call per axis.
            foreach (var key in memorizePositions[index].Positions.Keys)
            {
                if ((key < maxAxes) && (m_Device[key] != null))
                {
                    m_Device[key].MoveAbsolute(memorizePositions[index].Positions[key]);
                }
            }
        }

        /// <summary>
        /// Chnge the index (position in the Listbox) of Memorized Position.
        /// </summary>
        public void Move(int currentIndex, int newIndex)
        {
            // Listeners see Deleted then Inserted. newIndex refers to the list after removal, so
            // moving index 0 to 2 in [A,B,C] gives [B,C,A].
            var memorizePosition = memorizePositions[currentIndex];
            memorizePositions.RemoveAt(currentIndex);

            if (Deleted != null) Deleted(currentIndex);

            memorizePositions.Insert(newIndex, memorizePosition);

            if (Inserted != null) Inserted(newIndex, memorizePosition);
            if (Changed != null) Changed();
        }

        /// <summary>
        /// Remove
        /// </summary>
        public void Remove(int index)
        {
            memorizePositions.RemoveAt(index);

            if (Deleted != null) Deleted(index);
            if (Changed != null) Changed();
        }

        #region Components
        /// <summary>
        /// MemorizedPosition information of Memorized Position.
        /// </summary>
        public class MemorizePosition
        {
            public string Name;
            public Dictionary<int, double> Positions;
            private int maxAxes = 2;
            private string pointStr = string.Empty;
            public MemorizePosition(int nbAxes)
            {
                maxAxes = nbAxes;
            }
            /// <summary>
            /// Gets string of Position.
            /// </summary>
            public string PointStr
            {
                get
                {
                    // The text is built on first read and cached, so later changes to Positions
                    // don't show. For 2 axes with {0:1.5, 1:-2}, the result is "1.5000 - -2.0000",
                    // and a missing axis leaves an empty part.
                    if (string.IsNullOrEmpty(pointStr))
                    {
                        var pt = new string[maxAxes];
                        foreach (var key in Positions.Keys)
                        {
                            if (key < maxAxes)
                            {
                                pt[key] = Positions[key].ToString(STR_FORMAT_DOUBLE);
                            }
                        }
                        pointStr = string.Format("{0}", string.Join(" - ", pt));
                    }
                    return pointStr;
                }
            }

            /// <summary>
            /// Controls that display items through ToString show the name.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }
        #endregion

        public delegate void Handler1(int index, string name);
        public delegate void Handler2(int index);
        public delegate void Handler3();
        public delegate void Handler4(int index, MemorizePosition newMemorizePosition);

        /// <summary>
        /// Counter used only for default names. It is reset to 0 when ConfigurationString is
        /// assigned.
        /// </summary>
        private int currentMemorizePositionsIndex;

        /// <summary>
        /// Indexed by axis and filled through initializeInterface.
        /// </summary>
        Pelrevan.XPS.AppletFormInterface.IMoveableDeviceInterface[] m_Device;

    }
}
