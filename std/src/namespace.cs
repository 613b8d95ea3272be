using Ericsson.MBM;
using Ericsson.MBM.Constants;
using Ericsson.MBM.EnumConstants;
using Ericsson.MBM.Configuration;
