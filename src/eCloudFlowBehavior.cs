/// <summary>
/// Explicit values keep the stored integers stable if members are reordered.
/// </summary>
public enum eCloudFlowBehavior {
	/***
	 *             ・<--->:LeftRight
	 *             |
	 *        ・-->:需要UpDown。bL && bT
	 *        |
	 * <----->*-●
	 *        |   |
	 *        ・<-・
	 */
	SwitchLeftRight = 0,//switch lr all

	/***
	 *             ・-->:需要LeftRight。xL && xT
	 *             |
	 *        ・-->:UpDown
	 *        |
	 * <----->*-●
	 *        |   |
	 *        ・-->・
	 */
	FlowTheSameWay = 1,//the same way all
}
