//the game's handler of Presage's ad events
public class WHandlerImpl : WPresage.IADHandler {

}
