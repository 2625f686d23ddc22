# The stand-ins' settings and their start, shared by ./start and the test command.
stubs_start() {
  :
}
