namespace CommandInterfaceXPS
{
	public partial class XPS
    {

        #region Methods
        
        /// <summary>
        /// XPS_GroupHomeSearchAndRelativeMove command, a composite move procedure designed for use with
        /// chosen mechanics. It performs a sequence of homing and relative incremental move to a more advantageous
        /// position within one operation.
        /// Relative move execuiton does not interrupt the current profiler generation.
        /// In the event of time delay between operations, the precautions described under XPS_GroupHomeSearch
        /// command are to be observed.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="TargetDisplacement">Target relative displacement</param>
        /// <param name="nbItems">Number of Displacement items</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully *                                                                   * -17         * HOMING ZM timeout *                                                                   * 1           * No preliminary homing has been performed for the axes in the        * group. Move absolute functions are only effective after a           * homing operation has been performed at least once after the           * start-up procedure *                                                                   * -33         * positioner hardware interlock error *                                                                   * -34         * Displacement control following error *                                                                   * -35         * Positive software limit hit *                                                                   * -36         * Negative software limit hit *                                                                   * -38         * Homing timeout. System error that occurs if the home search is      * not done within a predefined time limit. This time limit depends     * on the positioner used *                                                                   * -54         * Relative Move is not allowed as Axes are in dependant motion state.  * Axis have to be either coupled or independant *                                                                   * -60         * Upper-limit to group multiple-axes displacement on MGROUP1          * card exceeded *************************************************************** 
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// \section Example Examples
        /// ex1:
        /// \include GroupsWorkflowExample.cs
        /// ex2:
        /// \include GeneralMotionWorkflowExample.cs
        /// ex3:
        /// \include AnalogTrackingSampleOnSGamma.cs
        /// ex4:
        /// \include GatheringSampleSGamma.cs
        /// ex5:
        /// \include HardInterpolatorWorkflowExample.cs
        /// ex6:
        /// \include SGammaExactNot2DPlusSamplesWorkflowExample.cs
        /// ex7:
        /// \include SGammaExactNot2DPlusSamplesWorkflowExample.cs
        /// ex8:
        /// \include SpindleCapacitiveSensorCalibrationExample.cs
        /// ex9:
        /// \include TrajectorySampleSGamma.cs
        ///** See Also ** *************************************************************** * XPS_GroupStatusGet * XPS_GroupHomeSearch * XPS_GroupMoveAbsolute * XPS_GroupMoveRelative ***************************************************************
        ///
        /// </returns>
        public int GroupHomeSearchAndRelativeMove(string GroupName, double[] TargetDisplacement, int nbItems, out string errstring)
        {

            // GroupName must not be null, because Trim is called on it directly.
            // TargetDisplacement must hold at least nbItems entries, or formatting throws before
            // anything is sent.
            errstring = string.Empty;
            // With no socket the call returns -1 and the Error_001 text, and nothing is formatted
            // or sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupHomeSearchAndRelativeMove"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;
            string request = string.Empty;
            // Each displacement becomes one further argument after the group name. For "G1" with
            // two values the command is "GroupHomeSearchAndRelativeMove(G1,d0,d1)"; with zero
            // values it is just "(G1)".
            for (int index = 0; index < nbItems; index++)
            {
                // Invariant formatting keeps '.' as the decimal separator. A culture-specific ','
                // would split one displacement into two arguments, because ',' also separates the
                // arguments.
                request = TargetDisplacement[index].ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture);
                // An empty trimmed group name makes the first displacement follow the parenthesis
                // directly, giving "(d0,d1)" instead of "(,d0,d1)".
                if (index == 0 && string.IsNullOrEmpty(sTemp))
                {
                    sSend += request;
                }
                else
                {
                    sSend = sSend + "," + request;
                }
            }
            // The closing parenthesis is appended once after all displacements, so the argument
            // count always equals nbItems plus the group name.
            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // Only the status field is read; anything after it in the reply is ignored. At
                    // least two fields are still required.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A non-zero controller status is returned as its decimal text,
                                // for example "-17", and the method returns -1.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than two comma-separated fields becomes the error
                        // text unchanged.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is handed to LogResponseError along with the command. The
                    // final result depends on the text it assigns.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The socket's last error is appended, without a separator, after the Error_007
                // resource text whenever it is non-empty.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // The controller status is not returned directly. Success is 0 only when no branch
            // above wrote to errstring.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        
        
        /// <summary>
        /// XPS_GroupInitialize command, a procedure active only on already activated groups,
        /// the whole procedure resets the kill status of the groups as well as their
        /// motion-enable status. Resetting the kill status unlocks the groups start-up
        /// procedures.  That is the absolute linear encoders are initialized and referenced
        /// as well as the velocity DAC, bypass DAC and bias DAC offset calibration. If an
        /// emergency braking has been issued, the XPS position origin values are those
        /// at the time of the emergency braking and do not correspond to the actual
        /// position of the mechanics. The start-up procedure then resets the position
        /// to zero and reactivates the driving circuitry.
        /// The XPS_GroupInitialize procedure ends when the XPS state has switched back
        /// to Kill. This may take over one second.
        /// For more details on XPS states, refer to the XPS_GroupStatusGet command.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -10         * Action incompatible while the group state is 'motion in progress'                             ( MOVING or JOGGING) *                                                                   * -15         * Group name is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully *                                                                   * -18         * The group associated to the positioner is NotInitialized *                                                                   * -19         * Group referenced in CONFIGURATION.XML is missing * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -10   |Action incompatible while the group state is 'motion in 
        ///        |progress' ( MOVING or JOGGING)
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///  -18   |The group associated to the positioner is Not Initialized
        ///  -19   |Group referenced in CONFIGURATION.XML is missing
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// \section Example Examples
        /// ex1:
        /// \include GroupsWorkflowExample.cs
        /// ex2:
        /// \include GeneralMotionWorkflowExample.cs
        /// ex3:
        /// \include AnalogTrackingSampleOnSGamma.cs
        /// ex4:
        /// \include GatheringSampleSGamma.cs
        /// ex5:
        /// \include HardInterpolatorWorkflowExample.cs
        /// ex6:
        /// \include SGammaExactNot2DPlusSamplesWorkflowExample.cs
        /// ex7:
        /// \include SGammaExactNot2DPlusSamplesWorkflowExample.cs
        /// ex8:
        /// \include SpindleCapacitiveSensorCalibrationExample.cs
        /// ex9:
        /// \include TrajectorySampleSGamma.cs
        /// </returns>
        public int GroupInitialize(string GroupName, out string errstring)
        {
            // GroupName must be non-null, since it is trimmed before use. A name of "G1" produces
            // the command "GroupInitialize(G1)".
            errstring = string.Empty;
            // Without a socket the call fails at once with the Error_001 text and sends nothing.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupInitialize"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // Even though nothing is read back, at least two comma-separated fields are
                    // required. The status alone without a second field is reported verbatim as
                    // the error.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A non-zero status is passed on as its decimal text, so callers
                                // compare errstring against the codes listed above.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            // A first field that is not an integer yields a message naming the
                            // field and the command.
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the command that was sent.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // Error_007 text is extended with the socket's last error whenever that text is
                // non-empty.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // Only errstring decides the result, so a controller status of 0 with a well-formed
            // reply is the sole path to 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupInitializeNoEncoderReset command, procedure active only on already activated groups,
        /// the whole procedure resets the kill status of the groups as well as their
        /// motion-enable status. Resetting the kill status unlocks the groups start-up
        /// procedures.  Unlike XPS_GroupInitialize command, the absolutely position encoder is
        /// initialized and referenced as well as the velocity DAC, bypass DAC and bias DAC offset
        /// calibration. In this command, the absolutely position encoder is not reset, so it works
        /// with gamma linear motor for position keeping.
        /// The XPS_GroupInitializeNoEncoderReset procedure ends when the XPS state has
        /// switched back to Kill. This may take over one second.
        /// For more details on XPS states, refer to the XPS_GroupStatusGet command.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -10         * Action incompatible while the group state is 'motion in                             progress'( MOVING or JOGGING) *                                                                   * -15         * Group name is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully *                                                                   * -18         * The group associated to the positioner is NotInitialized *                                                                   * -19         * Group referenced in CONFIGURATION.XML is missing * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -10   |Action incompatible while the group state is 'motion in 
        ///        |progress' ( MOVING or JOGGING)
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///  -18   |The group associated to the positioner is Not Initialized
        ///  -19   |Group referenced in CONFIGURATION.XML is missing
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_GroupInitialize ***************************************************************
        /// </returns>
        public int GroupInitializeNoEncoderReset(string GroupName, out string errstring)
        {

            // GroupName must be non-null. "G1" produces "GroupInitializeNoEncoderReset(G1)", which
            // differs from GroupInitialize only in the command name.
            errstring = string.Empty;
            // A missing socket returns -1 with the Error_001 text before the command is built.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupInitializeNoEncoderReset"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // The reply needs at least two fields. Fields after the status carry nothing
                    // this method reads.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // The controller's non-zero status becomes the error text as plain
                                // digits with its sign.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Fewer than two fields: the trimmed reply itself is the error text.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is reported through LogResponseError along with the command.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The socket's last error text follows the Error_007 text without a separator.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // Success means errstring is still empty at this point.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupInitializeWithEncoderCalibration command, procedure active only on XPSLM900 hinge support.
        /// There is no motion with graniteAmg and ISAMg (see the spec documents for model description).
        /// The whole procedure resets the kill status os the groups as well as their
        /// motion-enable status. Resetting the kill status unlocks the groups start-up
        /// procedures.  That is the linear encoders are initialized referenced and execute a bi-directional
        /// slit homing procedure.
        /// When the procedure is completed thelinear encoder position values are absolute and
        /// located at more or less one millimeter from the theorical mechanical limit activator position.
        /// An on-error procedure execution does not affect the linear encoder absolute values.
        /// There isn't any absolute starting position for the linear encoders and homing values depend on the movement
        /// (within the authorized range) prior to the start-up.
        /// The XPS_GroupInitializeWithEncoderCalibration procedure ends when the XPS state has
        /// switched back to Not Initialized state. This may take over one second.
        /// For more details on XPS states, refer to the XPS_GroupStatusGet command.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -10         * Action incompatible while the group state is 'motion in                             progress' ( MOVING or JOGGING) *                                                                   * -15         * Group name is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully *                                                                   * -18         * The group associated to the positioner is NotInitialized *                                                                   * -19         * Group referenced in CONFIGURATION.XML is missing * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -10   |Action incompatible while the group state is 'motion in 
        ///        |progress' ( MOVING or JOGGING)
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///  -18   |The group associated to the positioner is Not Initialized
        ///  -19   |Group referenced in CONFIGURATION.XML is missing
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_GroupInitialize ***************************************************************
        /// </returns>
        public int GroupInitializeWithEncoderCalibration(string GroupName, out string errstring)
        {
            // GroupName must be non-null. "G1" produces
            // "GroupInitializeWithEncoderCalibration(G1)".
            errstring = string.Empty;
            // A null socket gives -1 with the Error_001 text and no command is sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupInitializeWithEncoderCalibration"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // At least two comma-separated fields are required, though only the status is
                    // examined.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A non-zero status is handed back as its decimal text.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply without a second field is returned verbatim as the error.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is handed to LogResponseError with the command text.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // Socket failure text is the Error_007 resource, followed directly by the socket's
                // last error when there is one.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // The method returns -1 whenever any branch left text in errstring, and 0 otherwise.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupGantryModeGet command, procedure active on PMAC XPS firmware only.
        /// Gantry mode is Manual, None Center
        /// Not supported with PMAC central processor.
        /// Checks the current gantry modes for the positioners in the active group. 
        /// If the positioner is not a gantry, None mode will be returned regardless of the data stored in the configuration file.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="Option">Group gantry mode</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -10         * Action incompatible while the group state is 'motion in                             progress' ( MOVING or JOGGING) *                                                                   * -11         * Wrong controller type *                                                                   * -15         * Group name  is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully *                                                                   * -18         * The group associated to the positioner is NotInitialized *                                                                   * -19         * Group referenced in CONFIGURATION.XML is missing *                                                                   * -27         * Gantry mode error. You cannot enable this mode since previously          * a gantry mode 'Auto' has been enabled *                                                                   * -28         * The axis is a Gantry. You cannot enable Manual Top while this         * mode is not the initial configuration of the axis *********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -10   |Action incompatible while the group state is 'motion in 
        ///        |progress' ( MOVING or JOGGING)
        ///  -11   |Wrong controller type
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///  -18   |The group associated to the positioner is Not Initialized
        ///  -19   |Group referenced in CONFIGURATION.XML is missing
        ///  -27   |Gantry mode error. You cannot enable this mode since 
        ///        |previously a gantry mode 'Auto' has been enabled
        ///  -28   |The axis is a Gantry. You cannot enable Manual Top while this 
        ///        |mode is not the initial configuration of the axis
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_PositionerMotorTuning * XPS_GroupGantryModeSet ***************************************************************
        /// </returns>
        public int GroupGantryModeGet(string GroupName, out string Option, out string errstring)
        {
            // Option is set to empty first, so it holds a defined value on every path, including
            // the early socket return and any controller error.
            errstring = string.Empty;
            Option = string.Empty;

            // A null socket returns -1 with the Error_001 text, and Option stays empty.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupGantryModeGet"; ;

            // Build command
            string sTemp = GroupName.Trim() + ",char*";
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // The reply needs the status field and the mode field. With only one field the
                    // reply itself becomes errstring and Option stays empty.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // On a non-zero status Option stays empty and errstring holds the
                                // numeric code text.
                                errstring = nError.ToString();
                            }
                            else
                            {
                                // Option is taken only on status 0, from field 1 with surrounding
                                // blanks trimmed. A mode text that itself contained a comma would
                                // be cut at that comma.
                                Option = parsed[1].Trim();
                            }
                        }
                        else
                        {
                            // A status field that fails integer parsing is reported with the
                            // command text, and Option stays empty.
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError. Option stays empty whatever that
                    // helper does.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // Error_007 text is followed directly by the socket's last error whenever the
                // socket reports one.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // Callers can rely on Option only when the return value is 0; on -1 it is empty.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupGantryModeSet command, procedure active on PMAC XPS firmware only.
        /// Gantry mode is Manual, None Center
        /// Not supported with PMAC central processor.
        /// Selects the gantry mode for a group.
        /// It concerns the so-called "gantry axes" meaning axes that are constructed with
        /// two drivers and two encoders (one for each motor) but only one controller. Then
        /// the tuning parameters of each controller can be protected or not to verify
        /// anything during a movement. 
        /// When PMAC command, you can set only one mode at a time, either automatic or
        /// manual.
        /// When set to ‘Auto’ mode, the Top (respectively Bottom) activator is enabled when
        /// entering the domain of the Bottom (respectively Top) activator. In this case, the
        /// gains of the controller are restrained to a low value for security reasons. 
        /// Once gantry mode has been set to Auto for a particular axis, GroupInitialize
        /// XPS procedure is no longer authorized until the next executed ‘GroupKill’
        /// function.
        /// When set to ‘Manual Top’, the Top activator needs to be continuously forced.
        /// When set to ‘Manual Bottom’, the Bottom activator is permanently active,
        /// meaning it is always detecting an input, most of the time because of an erroneous
        /// idle state backward position. In this case, the Top activator is masked to avoid
        /// any interactions while the Bottom activator is present. The gain of the controller
        /// is set to a low value for security reasons.
        /// The gantry mode is stored for each axis and kept until the next execution of
        /// ‘GroupKill’ function. (Kill Group). The returned value by XPS_GroupStatusGet
        /// function is –4 (MOTOR INITIALIZATION ERROR).
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="Option">Group gantry mode</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              *  are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -10         * Action incompatible while the group state is 'motion in progress'                             ( MOVING or JOGGING) *                                                                   * -11         * Wrong controller type *                                                                   * -15         * Group name is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully *                                                                   * -18         * The group associated to the positioner is NotInitialized *                                                                   * -19         * Group referenced in CONFIGURATION.XML is missing *                                                                   * -27         * Gantry mode error. You cannot enable this mode since previously           * a gantry mode 'Auto' has been enabled *                                                                   * -28         * The axis is a Gantry. You cannot enable Manual Top while this                             mode is not the initial configuration of the axis * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -10   |Action incompatible while the group state is 'motion in 
        ///        |progress' ( MOVING or JOGGING)
        ///  -11   |Wrong controller type
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///  -18   |The group associated to the positioner is Not Initialized
        ///  -19   |Group referenced in CONFIGURATION.XML is missing
        ///  -27   |Gantry mode error. You cannot enable this mode since 
        ///        |previously a gantry mode 'Auto' has been enabled
        ///  -28   |The axis is a Gantry. You cannot enable Manual Top while this 
        ///        |mode is not the initial configuration of the axis
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_PositionerMotorTuning * XPS_GroupGantryModeGet ***************************************************************
        /// </returns>
        public int GroupGantryModeSet(string GroupName, string Option, out string errstring)
        {

            // Both GroupName and Option must be non-null, since each is trimmed. Option is sent as
            // it stands after trimming, with no check against the list of known modes.
            errstring = string.Empty;
            // A null socket makes the call fail at once with the Error_001 text.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupGantryModeSet"; ;

            // Build command
            string sTemp = GroupName.Trim() + "," + Option.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // No value is read back, but the reply still has to hold at least two fields.
                    // Otherwise it is reported verbatim.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A controller refusal of the mode comes back here as its numeric
                                // code text.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is logged through LogResponseError together with the command.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The socket's own error text, when present, is appended directly to the Error_007
                // message.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // A return of 0 means the controller reported status 0; any error text yields -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupInterlockDisable command, procedure disabling the general positioners hardware
        /// interlock error. The interlock "general" disable function is applied to all
        /// positioners in the group. The application function has to be necessarily performed
        /// in group "Kill" state.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -10         * Action incompatible while the group state is 'motion in                             progress' ( MOVING or JOGGING) *                                                                   * -15         * Group name is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -10   |Action incompatible while the group state is 'motion in 
        ///        |progress' ( MOVING or JOGGING)
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** *XPS_GroupInterlockEnable *XPS_GroupStatusGet ***************************************************************
        /// </returns>
        public int GroupInterlockDisable(string GroupName, out string errstring)
        {

            // GroupName must be non-null. "G1" becomes "GroupInterlockDisable(G1)"; the method
            // takes no other argument.
            errstring = string.Empty;
            // No socket means -1 with the Error_001 text and nothing sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupInterlockDisable"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // Two or more fields are needed for the status to be read at all.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // The controller's non-zero code is returned as text, and the
                                // method returns -1.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A one-field reply is surfaced unchanged as the error text.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply goes through LogResponseError with the command.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The socket's own error description is appended to Error_007 only when it is
                // non-empty.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // A result of 0 requires a well-formed reply with status 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupInterlockEnable command, procedure enabling the general positioners hardware
        /// interlock error. The interlock "general" enable function is applied to all
        /// positioners in the group. The application function has to be necessarily performed
        /// in group "Kill" state.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -10         * Action incompatible while the group state is 'motion in                             progress' ( MOVING or JOGGING) *                                                                   * -15         * Group name is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -10   |Action incompatible while the group state is 'motion in 
        ///        |progress' ( MOVING or JOGGING)
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** *XPS_GroupInterlockDisable *XPS_GroupStatusGet ***************************************************************
        /// </returns>
        public int GroupInterlockEnable(string GroupName, out string errstring)
        {
            // GroupName must be non-null. "G1" becomes "GroupInterlockEnable(G1)".
            errstring = string.Empty;
            // A null socket short-circuits to -1 with the Error_001 text.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupInterlockEnable"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // The reply must split into at least two fields on ','. Only field 0 is used.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A non-zero status code is reported as its text form.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply too short to hold a status and one more field is returned as the
                        // error.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is logged with the command through LogResponseError.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // Error_007 is followed directly by the socket's last error when it has one.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // errstring alone decides between -1 and 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupJogParametersSet command, function active only when the group state is
        /// "JogState" or "MotionDisabled". This function defines the velocity and
        /// acceleration which will be used for single-axis trapezoidal profiler generation.
        /// If the group state is "MotionDisabled" and you need to recover
        ///the last jog parameters for the positioners, you have to use the XPS_GroupJogParametersGet
        ///command to retrieve those values and then feed them back into this function
        ///followed by the XPS_GroupJogCurrentGet command.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="Velocity">PositionerName Jog velocity in unit/s</param>
        /// <param name="Acceleration">PositionerName Jog acceleration in unit/s/s</param>
        /// <param name="nbItems">Number of Velocity and Acceleration items</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -11         * Wrong controller type *                                                                   * -15         * Group name is unknown *                                                                   * -22         * Action allowed only while group state is 'Jog state' *                                                                   * -26         * Wrong parameters for the trapezoidal profiling *                                                                   * -27         * Gantry mode error. You cannot enable this mode since previously          * a gantry mode 'Auto' has been enabled *                                                                   * -28         * The axis is a Gantry. You cannot enable Manual Top while this                             mode is not the initial configuration of the axis * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -11   |Wrong controller type
        ///  -15   |The group associated to the positioner is Not Initialized
        ///  -22   |Action allowed only while group state is 'Jog state'
        ///  -26   |Wrong parameters for the trapezoidal profiling
        ///  -27   |Gantry mode error. You cannot enable this mode since 
        ///        |previously a gantry mode 'Auto' has been enabled
        ///  -28   |The axis is a Gantry. You cannot enable Manual Top while this 
        ///        |mode is not the initial configuration of the axis
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_GroupJogParametersGet * XPS_GroupJogCurrentGet ***************************************************************
        /// </returns>
        public int GroupJogParametersSet(string GroupName, double[] Velocity, double[] Acceleration, int nbItems, out string errstring)
        {

            // Velocity and Acceleration must each hold at least nbItems entries, because index
            // nbItems - 1 is read from both. A shorter array throws while the command is still
            // being built, so nothing is sent.
            errstring = string.Empty;
            // The socket is checked before the arrays are read, so a null socket returns -1 even
            // when the arrays are too short.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupJogParametersSet"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;
            string request = string.Empty;
            // Values are interleaved per positioner, velocity first and then acceleration. Two
            // positioners on group "G1" give "GroupJogParametersSet(G1,v0,a0,v1,a1)".
            for (int index = 0; index < nbItems; index++)
            {
                // Both values use m_strPrecision with the invariant culture. Under a culture with
                // ',' as decimal separator, 1.5 would otherwise be written "1,5" and read by the
                // controller as two separate arguments.
                request = Velocity[index].ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," + Acceleration[index].ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture);
                // When the trimmed group name is empty, the first velocity directly follows the
                // parenthesis, so the argument list carries no leading comma.
                if (index == 0 && string.IsNullOrEmpty(sTemp))
                {
                    sSend += request;
                }
                else
                {
                    sSend = sSend + "," + request;
                }
            }
            // The closing parenthesis is added only after the loop, so nbItems of zero still sends
            // a well-formed command with just the group name. A negative nbItems behaves the same
            // way, since the loop body never runs.
            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // This command returns no values, yet the reply must still contain at least
                    // two comma-separated fields. Fields after the status are not read.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A non-zero controller status is kept only as its decimal text,
                                // and the method returns -1.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than two fields is returned verbatim as the error
                        // text.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is passed to LogResponseError with the command that produced
                    // it.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The Error_007 resource text comes first. Any last-error text from the socket is
                // then appended directly after it.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // The outcome follows errstring only: empty means 0 and anything else means -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupJogParametersGet command, retrieve the current velocity and acceleration used
        /// for single axis trapezoidal profile generation for the last jog move.
        /// This command is intended to be used to re-store velocity and acceleration
        /// values to its previous state following a call to XPS_GroupJogCurrentGet command or
        /// XPS_GroupJogModeDisable command.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="Velocity">PositionerName Jog velocity in unit/s</param>
        /// <param name="Acceleration">PositionerName Jog acceleration in unit/s/s</param>
        /// <param name="nbItems">Number of Velocity and Acceleration items</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -11         * Wrong controller type *                                                                   * -15         * Group name is unknown * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -11   |Wrong controller type
        ///  -15   |The group associated to the positioner is Not Initialized
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** *XPS_GroupJogParametersSet *XPS_GroupJogModeDisable *XPS_GroupJogModeEnable ***************************************************************
        /// </returns>
        public int GroupJogParametersGet(string GroupName, out double[] Velocity, out double[] Acceleration, int nbItems, out string errstring)
        {
            errstring = string.Empty;
            // nbItems must not be negative, because creating an array with a negative length
            // throws before any command is sent. With nbItems of zero both arrays are empty and
            // only the group name goes out.
            Velocity = new double[nbItems];
            Acceleration = new double[nbItems];
            // Every slot starts as double.MinValue because out parameters must be assigned on
            // every path, including the early socket return. A slot still holding double.MinValue
            // afterwards was never filled from the reply.
            for (int index = 0; index < nbItems; index++)
            {
                Velocity[index] = double.MinValue;
                Acceleration[index] = double.MinValue;
            }

            // With no socket the call returns -1 with the Error_001 text and never reaches the
            // controller. The arrays still hold only the double.MinValue sentinels.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupJogParametersGet"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;
            string request = string.Empty;
            // The command carries one "double*,double*" pair per positioner, telling the
            // controller how many velocity and acceleration pairs to return. For group "G1" and
            // nbItems 2 the text is "GroupJogParametersGet(G1,double*,double*,double*,double*)".
            for (int index = 0; index < nbItems; index++)
            {
                request = "double*,double*";
                // When the trimmed group name is empty, the first pair follows the opening
                // parenthesis directly, so the argument list never starts with a comma. Every
                // later pair is preceded by one.
                if (index == 0 && string.IsNullOrEmpty(sTemp))
                {
                    sSend += request;
                }
                else
                {
                    sSend = sSend + "," + request;
                }
            }
            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // The reply must hold the status field plus two values per positioner; for
                    // nbItems 2 that is at least 5 comma-separated fields. A shorter reply is
                    // copied verbatim into errstring, no value is parsed and the call returns -1.
                    if (parsed.Length >= (nbItems * 2) + 1)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A non-zero controller status reaches the caller only as its
                                // decimal text, for example "-22". The method itself then returns
                                // -1, so the controller's own code has to be read back from
                                // errstring.
                                errstring = nError.ToString();
                            }
                            else
                            {
                                // dValue and dValue2 are scratch targets for TryParse. Only a
                                // successful parse is copied into Velocity or Acceleration, so a
                                // field that fails leaves its slot at double.MinValue.
                                double[] dValue = new double[nbItems];
                                double[] dValue2 = new double[nbItems];
                                // Positioner i's velocity sits at parsed[2i+1] and its
                                // acceleration at parsed[2i+2], with field 0 being the status. For
                                // i = 1 that means fields 3 and 4.
                                for (int i = 0; i < nbItems; i++)
                                {
                                    // The invariant culture keeps '.' as the only decimal
                                    // separator whatever the machine's regional settings. Trim
                                    // together with NumberStyles.Any tolerates blanks around each
                                    // value.
                                    if (double.TryParse(parsed[(i * 2) + 1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dValue[i]))
                                    {
                                        Velocity[i] = dValue[i];
                                    }
                                    else
                                    {
                                        // A failed field does not stop the loop, so the remaining
                                        // fields are still parsed. errstring keeps the message for
                                        // the last field that failed, and that alone makes the
                                        // method return -1.
                                        errstring = sSend + "() has failed: An Error has occurred during " + parsed[(i * 2) + 1].Trim() + " converstion to double type";
                                    }
                                    // Acceleration is parsed independently of velocity, so one
                                    // positioner can end with a valid velocity and a sentinel
                                    // acceleration, or the reverse.
                                    if (double.TryParse(parsed[(i * 2) + 2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dValue2[i]))
                                    {
                                        Acceleration[i] = dValue2[i];
                                    }
                                    else
                                    {
                                        errstring = sSend + "() has failed: An Error has occurred during " + parsed[(i * 2) + 2].Trim() + " converstion to double type";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The status field is parsed with int.TryParse in the current culture
                            // and integer style. A status that is not a plain integer is reported
                            // together with the command text that produced it.
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // This branch covers a reply that arrived but holds too few fields for
                        // nbItems. Asking for more positioners than the group has lands here.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply after a successful exchange is handed to LogResponseError
                    // with the command and the reply. errstring becomes whatever that call
                    // assigns, and the final check returns -1 only if it is non-empty.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The socket's own last error text is appended directly after the Error_007
                // resource text, with no separator between them. When the socket reports nothing,
                // only the resource text remains.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // The return value depends on errstring alone: non-empty text gives -1 and empty text
            // gives 0. Every failure branch above therefore has to leave a non-empty string, or
            // the call would report success.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupJogCurrentGet command, retrieve the current velocity and acceleration setting
        /// used for single-axis trapezoidal profile generation.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="Velocity">PositionerName Jog velocity in unit/s</param>
        /// <param name="Acceleration">PositionerName Jog acceleration in unit/s/s</param>
        /// <param name="nbItems">Number of Velocity and Acceleration items</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -11         * Wrong controller type *                                                                   * -15         * Group name is unknown * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -11   |Wrong controller type
        ///  -15   |The group associated to the positioner is Not Initialized
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// \section Example Examples
        /// ex1:
        /// \include GroupsWorkflowExample.cs
        /// ex2:
        /// \include GeneralMotionWorkflowExample.cs
        /// ex3:
        /// \include AnalogTrackingSampleOnSGamma.cs
        /// ex4:
        /// \include GatheringSampleSGamma.cs
        /// ex5:
        /// \include HardInterpolatorWorkflowExample.cs
        /// ex6:
        /// \include SGammaExactNot2DPlusSamplesWorkflowExample.cs
        /// ex7:
        /// \include SGammaExactNot2DPlusSamplesWorkflowExample.cs
        /// ex8:
        /// \include SpindleCapacitiveSensorCalibrationExample.cs
        /// ex9:
        /// \include TrajectorySampleSGamma.cs
        /// ** See Also ** *************************************************************** * XPS_GroupJogParametersSet * XPS_GroupJogParametersGet * XPS_GroupJogModeEnable ***************************************************************
        /// </returns>
        public int GroupJogCurrentGet(string GroupName, out double[] Velocity, out double[] Acceleration, int nbItems, out string errstring)
        {
            errstring = string.Empty;
            // nbItems must not be negative, since a negative array length throws here. Zero yields
            // empty arrays and a command with only the group name.
            Velocity = new double[nbItems];
            Acceleration = new double[nbItems];
            // double.MinValue marks each velocity and acceleration slot as not yet read. The
            // marker survives a socket failure, a controller error or a field that fails to parse.
            for (int index = 0; index < nbItems; index++)
            {
                Velocity[index] = double.MinValue;
                Acceleration[index] = double.MinValue;
            }

            // The sentinels are set before this check so the out arrays are valid even when the
            // method returns -1 without contacting the controller.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupJogCurrentGet"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;
            string request = string.Empty;
            // The number of "double*,double*" placeholders decides how many pairs the controller
            // returns. With group "XY" and nbItems 1 the command is
            // "GroupJogCurrentGet(XY,double*,double*)".
            for (int index = 0; index < nbItems; index++)
            {
                request = "double*,double*";
                // The first placeholder pair gets no leading comma only when the trimmed group
                // name is empty. Otherwise a comma always separates it from the name.
                if (index == 0 && string.IsNullOrEmpty(sTemp))
                {
                    sSend += request;
                }
                else
                {
                    sSend = sSend + "," + request;
                }
            }
            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // At least 2 × nbItems + 1 fields are required before any value is read. With
                    // 3 positioners that is 7 fields: the status, then velocity and acceleration
                    // for each positioner in turn.
                    if (parsed.Length >= (nbItems * 2) + 1)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // Only the controller's numeric status text is kept here, and the
                                // output arrays keep their double.MinValue sentinels.
                                errstring = nError.ToString();
                            }
                            else
                            {
                                // The scratch arrays receive the raw TryParse result. Velocity and
                                // Acceleration are written only on success, so a failed value
                                // never overwrites the sentinel with zero.
                                double[] dValue = new double[nbItems];
                                double[] dValue2 = new double[nbItems];
                                // Values are paired by position in the reply: velocity of
                                // positioner i at index 2i+1 and acceleration at 2i+2. Positioner
                                // 0 therefore uses fields 1 and 2.
                                for (int i = 0; i < nbItems; i++)
                                {
                                    // Invariant number formatting means a reply value such as
                                    // "12.5" parses the same on every client culture. Any blanks
                                    // around it are trimmed away.
                                    if (double.TryParse(parsed[(i * 2) + 1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dValue[i]))
                                    {
                                        Velocity[i] = dValue[i];
                                    }
                                    else
                                    {
                                        // The loop carries on after a failed field. Only the
                                        // message for the last bad field is kept, and any
                                        // non-empty message turns the result into -1.
                                        errstring = sSend + "() has failed: An Error has occurred during " + parsed[(i * 2) + 1].Trim() + " converstion to double type";
                                    }
                                    if (double.TryParse(parsed[(i * 2) + 2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dValue2[i]))
                                    {
                                        Acceleration[i] = dValue2[i];
                                    }
                                    else
                                    {
                                        errstring = sSend + "() has failed: An Error has occurred during " + parsed[(i * 2) + 2].Trim() + " converstion to double type";
                                    }
                                }
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply holding fewer than 2 × nbItems + 1 fields is reported verbatim.
                        // Nothing is parsed from it, so the arrays stay at their sentinels.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is handed to LogResponseError along with the command that was
                    // sent. Whether the call fails then depends on the text that helper assigns to
                    // errstring.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // Error_007 text comes first, with the socket's last error appended straight after
                // it when that error is non-empty.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupJogModeEnable command, procedure switching the group state from "Motion
        /// Enabled" to "Jog State". The group state must be "Ready state" or "Motion
        /// Enabled" because recalibration of the bypass and velocity DAC's has been done
        /// before switching from "Motion Enabled" to "Jog State".
        /// Nevertheless, it is possible to activate "Jog State" from the "Motion Disabled"
        /// state. However, the group must have been in the "Motion Enabled" state since the
        /// XPS initialization in order to perform correction to the bypass and velocity DAC
        /// offsets. The previous condition is applied because when "Motion Enable" mode is
        /// "On", the controller’s operation is altered.
        /// The Velocity and Acceleration parameters should be defined by using the
        /// XPS_GroupJogParametersGet command prior to the move sequence.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -10         * Action incompatible while the group state is 'motion in progress'                             ( MOVING or JOGGING) *                                                                   * -13         * The group is not in the 'Motion disabled' state *                                                                   * -15         * Group name is unknown *                                                                   * -18         * The group associated to the positioner is Not Initialized *                                                                   * -25         * Encoder not initialized *                                                                   * -29         * The Analog tracking mode has been enabled: Enable Jog mode not          * relevant *********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -10   |Action incompatible while the group state is 'motion in 
        ///        |progress' ( MOVING or JOGGING)
        ///  -13   |The group is not in the 'Motion disabled' state
        ///  -15   |Group name is unknown
        ///  -18   |The group associated to the positioner is Not Initialized
        ///  -25   |Encoder not initialized
        ///  -29   |The Analog tracking mode has been enabled: Enable Jog mode 
        ///        |not relevant
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_GroupJogModeDisable * XPS_GroupJogParametersSet * XPS_GroupJogParametersGet * XPS_GroupJogCurrentGet ***************************************************************
        /// </returns>
        public int GroupJogModeEnable(string GroupName, out string errstring)
        {

            // GroupName must be non-null. "G1" yields "GroupJogModeEnable(G1)". This call only
            // switches the mode; jog velocities are sent separately with GroupJogParametersSet.
            errstring = string.Empty;
            // Without a socket the method fails with the Error_001 text before building the
            // command.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupJogModeEnable"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // A status must be followed by at least one more field for the reply to be
                    // accepted.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A refused state change surfaces as the controller's numeric code
                                // in errstring.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Replies with a single field are reported verbatim.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is handed, with the command, to LogResponseError.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The Error_007 text is extended with the socket's last error whenever one exists.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // The return value reflects errstring only: empty gives 0, otherwise -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupJogModeDisable command, procedure switching the group state from “JogState”
        /// to “MotionEnabled”.
        /// Optionally, the XPS_GroupJogParametersSet and XPS_GroupJogParametersGet
        /// functions should be used prior to this one to save the current velocity and
        /// acceleration setting.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -10         * Action incompatible while the group state is 'motion in progress'                             ( MOVING or JOGGING) *                                                                   * -13         * The group is not in the 'Motion disabled' state *                                                                   * -15         * Group name is unknown *                                                                   * -22         * Action allowed only while group state is 'Jog state' * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -10   |Action incompatible while the group state is 'motion in 
        ///        |progress' ( MOVING or JOGGING)
        ///  -13   |The group is not in the 'Motion disabled' state
        ///  -15   |Group name is unknown
        ///  -22   |Action allowed only while group state is 'Jog state'
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_GroupJogModeEnable * XPS_GroupJogParametersSet * XPS_GroupJogParametersGet * XPS_GroupJogCurrentGet ***************************************************************
        /// </returns>
        public int GroupJogModeDisable(string GroupName, out string errstring)
        {

            // GroupName must be non-null. "G1" yields "GroupJogModeDisable(G1)".
            errstring = string.Empty;
            // A null socket returns -1 with the Error_001 text.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupJogModeDisable"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // At least two fields must come back before the status is examined.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // The non-zero code text goes to the caller through errstring.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than two fields becomes the error text unchanged.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is logged via LogResponseError with the command.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // Error_007 plus the socket's last error, with nothing between them, describe a
                // socket failure.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // A non-empty errstring from any branch makes the call return -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupKill command, a function active at any time. The kill function acts as an emergency
        /// braking since disabling all motor commands results in closing all control loops,
        /// which stops the mechanical movement.
        /// The command induces an immediate transition of all groups from their current state,
        /// that is INITIALIZED, MOTION ENABLED or JOG, to the KILL state. On
        /// execution, the command compulsorily cuts off the driver current (forces all driving
        /// stage to zero) and closes the control loop, which results in an immediate stop of
        /// mechanics.
        /// Once in the KILL state, the groups have to be initialized once more to get back to
        /// the MOTION ENABLED state. The movement control correction is reactivated.
        /// Receiving a group kill command does not necessarily affect a whole movement set
        /// generation. If the kill command is launched during a move procedure the profiler and
        /// thus the trajectory is not affected until the movement has been completed.
        /// Only one group can be specified per call. If a command is launched for a group
        /// already set in KILL , an error is generated. Refer to the error code table for details of
        /// the error description.
        /// Once command is issued, each control loop is opened, all power stages are cut off,
        /// and the output signals are set to zero. The software does not implement any storage
        /// function but this of gantry modes.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -15         * Group name is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// \section Example Examples
        /// ex1:
        /// \include GroupsWorkflowExample.cs
        /// ex2:
        /// \include GeneralMotionWorkflowExample.cs
        /// ex3:
        /// \include AnalogTrackingSampleOnSGamma.cs
        /// ex4:
        /// \include GatheringSampleSGamma.cs
        /// ex5:
        /// \include HardInterpolatorWorkflowExample.cs
        /// ex6:
        /// \include SGammaExactNot2DPlusSamplesWorkflowExample.cs
        /// ex7:
        /// \include SGammaExactNot2DPlusSamplesWorkflowExample.cs
        /// ex8:
        /// \include SpindleCapacitiveSensorCalibrationExample.cs
        /// ex9:
        /// \include TrajectorySampleSGamma.cs
        /// ** See Also ** *************************************************************** * XPS_GroupInitialize * XPS_GroupInitializeNoEncoderReset * XPS_GroupInitializeWithEncoderCalibration * XPS_GroupGantryModeGet ***************************************************************
        /// </returns>
        public int GroupKill(string GroupName, out string errstring)
        {

            // GroupName must be non-null. "G1" yields "GroupKill(G1)", addressing one group per
            // call.
            errstring = string.Empty;
            // A null socket returns -1 immediately with the Error_001 text; no kill is sent in
            // that case.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupKill"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // Even a kill reply must split into at least two fields before its status is
                    // accepted.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A non-zero status, such as the error for a group already in
                                // KILL, is reported as its code text.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A one-field reply is returned verbatim as the error.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply after the exchange is passed to LogResponseError.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The socket's last error, when non-empty, is appended directly to the Error_007
                // text.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // 0 is returned only when no branch above produced error text.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupMotionDisable command, a function active only in “MotionEnabled” State. This
        /// function switches form the standard mode to the "Motion Disable" low velocity mode
        /// in which the power of the driving circuitry is reduced though the low velocity and
        /// acceleration parameters are retained. Consequently, the mechanical stiffness is
        /// widely reduced. Since the velocity reference and the acceleration current path are no
        /// longer locked to zero, no friction is produced due to mechanical static coupling while
        /// XPS State is "MotionDisable".
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -10         * Action incompatible While the group state is 'motion in                             progress' ( MOVING or JOGGING) *                                                                   * -15         * Group name is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -10   |Action incompatible While the group state is 'motion in 
        ///        |progress' ( MOVING or JOGGING)
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_GroupMotionEnable * XPS_GroupStatusGet ***************************************************************
        /// </returns>
        public int GroupMotionDisable(string GroupName, out string errstring)
        {

            // GroupName must be non-null. "G1" yields "GroupMotionDisable(G1)".
            errstring = string.Empty;
            // No socket: -1 with the Error_001 text, and nothing sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupMotionDisable"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // The reply is accepted only with two or more comma-separated fields.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // The controller's refusal code is returned as its decimal text.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with too few fields is reported unchanged.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is handed to LogResponseError together with the command.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The socket's error text follows Error_007 with no separator.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // errstring being empty is the only condition for returning 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupMotionEnable command, function acting only when a positioner is in Motion
        /// Disabled low stiffness state and when its velocity is null to force the switching
        /// between the latter and Motion Enabled state.
        /// If the velocity is not null when the function is called for switching the driver to this
        /// mode, the correspondent command will return an error message stating the
        /// incompatibility between the action and the motion, saying that the command has no
        /// sense while the group state is ‘motion in progress’.
        /// XPS_GroupMotionDisable and this function (XPS_GroupMotionEnable) are used to
        /// switch from Motion Disabled to Motion Enabled state without altering anything to the
        /// command filters parameters, the acceleration feed-forward compensations or the gain
        /// or integrator scales.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -10         * Action incompatible While the group state is 'motion in                             progress' ( MOVING or JOGGING) *                                                                   * -15         * Group name is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -10   |Action incompatible While the group state is 'motion in 
        ///        |progress' ( MOVING or JOGGING)
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_GroupMotionDisable * XPS_PositionerSGammaExactVelocityAjustedDisplacementGet *********************************************************** *
        /// </returns>
        public int GroupMotionEnable(string GroupName, out string errstring)
        {

            // GroupName must be non-null. "G1" yields "GroupMotionEnable(G1)".
            errstring = string.Empty;
            // A null socket fails the call at once with the Error_001 text.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupMotionEnable"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // At least two fields are required; only the status is read.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A non-zero status, for example a refusal while the velocity is
                                // not null, arrives here as its code text.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A single-field reply is returned as the error text.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is routed to LogResponseError with the command.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The socket's last error is concatenated onto the Error_007 text when present.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // The result is -1 for any error text and 0 otherwise.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }


        /// <summary>
        /// XPS_GroupMotionStatusGet command, retrieves the motion states of the positioners within
        /// a group. When XPS is in MOVING or JOGGING state, positioners are considered
        /// in motion if any of these condition is TRUE :
        ///· the velocity is not null,
        ///· the acceleration feed-forward has not been updated,
        ///· the profiler has nor been reset,
        ///· the motion counter has nor been reset,
        ///· positioner’s internal targets have not been calculated.
        ///On the contrary, positioners are considered ready and then are fixed when :
        ///· the velocity is strictly null,
        ///· the acceleration feed-forward has been updated,
        ///· the profiler has performed a complete reset,
        ///· the motion counter has been reset,
        ///· The positioners internal targets have been calculated.
        ///Otherwise, the group state is changed to ready but the positioners may be in a
        ///"not in position parking mode" which means the controller is waiting for the
        ///positioner to be in position before changing the group state to Ready.
        ///The motion status of the positioners in a group are frozen when the XPS is in
        ///ready, not initialized, or positioner error state. In the latter the firmware does not
        ///care for command or profile aborts.
        ///The definition of Moving and Jogging indication are given by the XPS_GroupStatusGet
        ///function.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="Status">Returned status</param>
        /// <param name="nbItems">Number of returned status items</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -11         * Wrong controller type *                                                                   * -15         * Group name is unknown * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -11   |Wrong controller type
        ///  -15   |Group name is unknown
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_GroupStatusGet ***************************************************************
        /// </returns>
        public int GroupMotionStatusGet(string GroupName, out int[] Status, int nbItems, out string errstring)
        {
            errstring = string.Empty;
            // nbItems must not be negative, as array creation with a negative size throws. Zero
            // gives an empty Status array and a command with only the group name.
            Status = new int[nbItems];
            // int.MinValue marks each status slot as not read. It stays in place on every path
            // that does not parse that slot.
            for (int index = 0; index < nbItems; index++)
            {
                Status[index] = int.MinValue;
            }

            // The sentinels are already in place when this early return happens, so Status is
            // always a valid array of length nbItems.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupMotionStatusGet"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;
            string request = string.Empty;
            // One "int*" placeholder is sent per positioner whose motion state is wanted. Group
            // "G1" with nbItems 3 gives "GroupMotionStatusGet(G1,int*,int*,int*)".
            for (int index = 0; index < nbItems; index++)
            {
                request = "int*";
                // An empty group name makes the first "int*" follow the parenthesis directly, with
                // no leading comma.
                if (index == 0 && string.IsNullOrEmpty(sTemp))
                {
                    sSend += request;
                }
                else
                {
                    sSend = sSend + "," + request;
                }
            }
            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // The reply must hold one field for the status plus one per positioner;
                    // nbItems 3 needs at least 4 fields. A shorter reply is reported verbatim and
                    // nothing is parsed.
                    if (parsed.Length >= nbItems + 1)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A non-zero status leaves every slot at int.MinValue and puts the
                                // numeric code text into errstring, so the method returns -1.
                                errstring = nError.ToString();
                            }
                            else
                            {
                                // iValue receives each TryParse result, and only a successful
                                // parse is copied into Status. A bad field therefore keeps its
                                // int.MinValue sentinel rather than becoming 0.
                                int[] iValue = new int[nbItems];
                                // Positioner i's motion state is parsed[i + 1], since field 0 is
                                // the controller status.
                                for (int i = 0; i < nbItems; i++)
                                {
                                    // Unlike the status field, each motion state is parsed with
                                    // NumberStyles.Any and the invariant culture, and is trimmed
                                    // first.
                                    if (int.TryParse(parsed[i + 1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out iValue[i]))
                                    {
                                        Status[i] = iValue[i];
                                    }
                                    else
                                    {
                                        // Parsing continues past a bad field. errstring ends up
                                        // with the message for the last failing field, and that
                                        // forces a return of -1.
                                        errstring = sSend + "() has failed: An Error has occurred during " + parsed[i + 1].Trim() + " converstion to Int32 type";
                                    }
                                }
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // This path is taken when the reply holds fewer than nbItems + 1 fields.
                        // Asking for more positioners than the reply lists lands here.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is passed on to LogResponseError with the command and the
                    // reply text. The outcome depends on what that call writes into errstring.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The socket's own last error is appended with no separator to the Error_007 text,
                // and only when it is non-empty.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // Any text left in errstring, from the controller, from parsing or from the socket,
            // yields -1. Otherwise the call returns 0 with every slot filled.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupMoveAbort command, procedure immediately aborting the positioner group
        /// motion. Command influence depends on the positioner state and on a XPS
        /// configuration defined variable. The effects of the emergency deceleration is
        /// optionally combined with a force braking that short-circuits the motor input signals.
        /// The command does not affect the power supplies, so that the motor current remains
        /// turned on while stopping the mechanics with one of the following algorithms :
        /// · Emergency Deceleration procedure (default mode) : the group in "MOVING" state
        /// is transited to the ready state after executing an emergency deceleration
        /// procedure (fixed deceleration until the velocity gets to zero).
        /// · Forced Deceleration procedure (equivalent to kill state regarding
        /// decelerations but without cutting down the power supplies) : the group is
        /// transited to the ready state to execute a deceleration unit null velocity is
        /// reached [refer to XPS Firmware Reference Manual for EmergencyDecelMode
        /// Category definition].
        /// The XPS_GroupMoveAbort command can be sent while the current move procedure is
        /// being executed but any following move will be neglected until the procedures have
        /// been restarted. Refer to error code table below.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -15         * Group name is unknown * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -15   |Group name is unknown
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_PositionerMaximumVelocityAndAccelerationSet ***************************************************************
        /// </returns>
        public int GroupMoveAbort(string GroupName, out string errstring)
        {

            // GroupName must be non-null. "G1" yields "GroupMoveAbort(G1)".
            errstring = string.Empty;
            // A null socket returns -1 with the Error_001 text, so no abort reaches the
            // controller.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupMoveAbort"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // The reply must contain at least two fields for the status to be checked.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A non-zero status is surfaced as its code text.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Replies with fewer than two fields are passed back verbatim.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is reported through LogResponseError along with the command.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // A socket failure yields the Error_007 text plus any last-error text from the
                // socket.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // Only an empty errstring gives 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupExternalProfilerEnable command, procedure active on PMAC XPS controller firmware.
        /// Function is to be used with positioners (e.g. : stage) not having the
        /// profiler function (i.e. : controlling the position, velocity and acceleration) embedded in the
        /// common profiler firmware function.
        /// Such positioners need a profiler running on the XPS covering the encoders and the
        /// specific positioners functions as the followings :
        ///• Reading the position at the common servo-loop rate,
        ///• Defining the velocity and acceleration functions throughout the motion sequence
        ///by means of internal PMAC variables.
        /// To that aim, the Software Motion Profiler functions are loaded at the XPS start-up
        /// and activated by using this command. Then the positioner QDriveMotor should be of
        /// native type. For a positioner, it needs to be defined linking motion control features to
        /// the variables used by the profiler. User’s profiler’s specific procedures must be
        /// included in XPS_Conf “positioner” variable.
        /// This function must be called for a positioner before the FirmwareProfilers
        /// instance management. Indeed, we need a profiler running on the XPS covering the
        /// encoders and the specific positioners functions:
        /// • Reading the position at the common servo-loop rate,
        /// • Defining the velocity and acceleration functions throughout the motion sequence by
        /// means of internal PMAC variables.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -11         * Wrong controller type *                                                                   * -15         * Group name is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -11   |Wrong controller type
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_GroupExternalProfilerDisable ***************************************************************
        /// </returns>
        public int GroupExternalProfilerEnable(string GroupName, out string errstring)
        {
            // GroupName must be non-null. "G1" yields "GroupExternalProfilerEnable(G1)".
            errstring = string.Empty;
            // A missing socket gives -1 with the Error_001 text before any command is built.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupExternalProfilerEnable"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // The reply needs at least two fields; values after the status are ignored.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A controller refusal is returned as the numeric status text.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply without a second field becomes the error text.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply is passed to LogResponseError with the command.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // The socket's last error is appended directly to the Error_007 text when
                // non-empty.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // Any error text gives -1; otherwise the call returns 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// XPS_GroupExternalProfilerDisable command, procedure active on PMAC XPS controller firmware.
        /// Function is to be used with positioners (e.g. : stage) not having the
        /// profiler function (i.e. : controlling the position, velocity and acceleration) embedded in the
        /// common profiler firmware function.
        /// Such positioners need a profiler running on the XPS covering the encoders and the
        /// specific positioners functions as the followings :
        ///• Reading the position at the common servo-loop rate,
        ///• Defining the velocity and acceleration functions throughout the motion sequence
        ///by means of internal PMAC variables.
        /// To that aim, the Software Motion Profiler functions are loaded at the XPS start-up
        /// and activated by using XPS_GroupExternalProfilerEnable command.
        /// This function disables the positioners embedded profiler, leaving its full capability.
        /// The drive function is no longer affected by the profiler’s internal variables.
        /// XPS_GroupExternalProfilerDisable and XPS_GroupExternalProfilerEnable commands
        /// are supposed to be used alternatively based on the application algorithm. This
        /// function must be called when the carriages are stopped, otherwise errors will be
        /// generated and, worse, the carriage position could have changed. Though, a positioner
        /// with QDriveMotor of non native type can be disable on-the-fly.
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string corresponding to the error code, or "Socket error" error if a socket communication error occurred</param>
        /// <returns>
        ///** Message ** ********************************************************* * Error Code  * Description *                                                                   * 00          * End of API execution *                                                                   * -2          * TCL Script Error. Check that group and position names              * are existing *                                                                   * -4          * Error during TCL script execution *                                                                   * -11         * Wrong controller type *                                                                   * -15         * Group name is unknown *                                                                   * -16         * Not allowed action. Check that the Initialization of the XPS           * configuration has been done successfully * ********************************************************
        ///Possible response from Tcl get last error command (GetLastError)
        ///***********************************************
        ///Message |Description
        ///***********************************************
        ///        |End of API execution
        ///  -2    |TCL Script Error. Check that group and position names are 
        ///        |existing
        ///  -4    |Error during TCL script execution
        ///  -11   |Wrong controller type
        ///  -15   |Group name is unknown
        ///  -16   |Not allowed action. Check that the Initialization of the XPS 
        ///        |configuration has been done successfully
        ///**********************************************
        ///Socket error.
        ///***********************************************
        ///Error Code  |Description
        ///***********************************************
        ///      -1    |Socket not initialize
        ///      -2    |Wrong IP Address
        ///      -3    |Connection timeout
        ///      -4    |Send Command timeout
        ///      -5    |Receiption timeout
        /// ** See Also ** *************************************************************** * XPS_GroupExternalProfilerEnable ***************************************************************
        /// </returns>
        public int GroupExternalProfilerDisable(string GroupName, out string errstring)
        {
            // GroupName must be non-null. "G1" yields "GroupExternalProfilerDisable(G1)".
            errstring = string.Empty;
            // A null socket returns -1 with the Error_001 text and sends nothing.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCmdName = "GroupExternalProfilerDisable"; ;

            // Build command
            string sTemp = GroupName.Trim();
            string sSend = sCmdName + "(" + sTemp;

            sSend += ")";

            // Send command
            string sReceived = string.Empty;
            int iRet = m_socket.DeviceQuery(sSend, out sReceived);
            if (iRet == 0)
            {
                if (sReceived.Length > 0)
                {
                    // Parse Response
                    sReceived = sReceived.Trim();
                    int nError = 0;
                    string[] parsed = sReceived.Split(new char[] { ',' });
                    // At least two comma-separated fields must come back; only the first is
                    // interpreted.
                    if (parsed.Length >= 2)
                    {
                        if (int.TryParse(parsed[0], out nError))
                        {
                            // Output result
                            if (nError != 0)
                            {
                                // A non-zero status is handed back as its decimal text.
                                errstring = nError.ToString();
                            }
                        }
                        else
                        {
                            errstring = sSend + "() has failed: An Error has occurred during " + parsed[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply too short for status plus one field is reported verbatim.
                        errstring = sReceived;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the command that was sent.
                    LogResponseError("Error_005", out errstring, sSend, sReceived);
                }
            }
            else if (iRet == -2)
            {
                // Error_001 : Socket not initialized
                errstring = m_resManager.GetString("Error_001");
            }

            else if (iRet == -1)
            {
                // Error_007 text is followed immediately by the socket's last error whenever the
                // socket supplies one.
                string sLocalError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sLocalError.Length > 0)
                {
                    errstring = errstring + sLocalError;
                }
            }

            // errstring decides the result: empty gives 0 and non-empty gives -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        
        #endregion
   }
}
