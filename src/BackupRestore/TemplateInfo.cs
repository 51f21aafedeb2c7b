/*
 * Holds template data as plain classes: TemplateIoInfo keeps a list of positions and two sensing
 * start/end pairs, and TemplateOnRequestDataInfo keeps a list of TemplateDeviceParameter entries,
 * each an index, subIndex and list of 16-bit values. Each constructor creates an empty list, so a
 * new object's list getter returns a list rather than null.
 */
using System;
using System.Collections.Generic;

namespace IOLCfgTool.BackupRestore
{
    public class TemplateIoInfo
    {
        #region private 멤버 변수
        private List<int> mPosition = null;
        #endregion

        public TemplateIoInfo()
        {
            mPosition = new List<int>();
        }

        public List<int> position
        {
            get { return mPosition; }
            // The setter takes any list, null included, and replaces the one the constructor made.
            set { mPosition = value; }
        }
        public int sensing1_start { get; set; }
        public int sensing1_end { get; set; }
        public int sensing2_start { get; set; }
        public int sensing2_end { get; set; }

    }
    public class TemplateOnRequestDataInfo
    {
        #region private 멤버 변수
        private List<TemplateDeviceParameter> mIndexList = null;
        #endregion

        public TemplateOnRequestDataInfo()
        {
            mIndexList = new List<TemplateDeviceParameter>();
        }

        public List<TemplateDeviceParameter> indexList
        {
            get { return mIndexList; }
            set { mIndexList = value; }
        }

    }
    public class TemplateDeviceParameter
    {
        #region private 멤버 변수
        private List<UInt16> mData = null;
        #endregion

        public TemplateDeviceParameter()
        {
            // Index and subIndex start at -1 rather than 0 until a caller sets them.
            index = -1;
            subIndex = -1;
            mData = new List<ushort>();
        }

        public Int16 index { get; set; }
        public Int16 subIndex { get; set; }
        public List<UInt16> data
        {
            get { return mData; }
            // The setter is private, so callers fill data by adding to the existing list instead
            // of replacing it.
            private set { mData = value; }
        }

    }
}
