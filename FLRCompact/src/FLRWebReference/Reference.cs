namespace Talrelor.DALLENOR.FLRWebReference {

}
